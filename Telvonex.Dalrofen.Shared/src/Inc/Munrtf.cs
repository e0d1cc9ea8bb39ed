/*
 * Holds one row of the PUB.munrtf table as a plain mutable object, with one auto-property per
 * stored column and a nested Columns class that keeps each column's name as it is spelled in the
 * store. Property names use underscores where the stored names use hyphens, so code that builds
 * query text takes names from Columns rather than from the property names. Every string property
 * starts as string.Empty and every DateTime as DateTime.MinValue, so a newly built instance has no
 * nulls in those members. The class has no methods, so whatever fills or saves it owns every rule
 * about which values are valid and how fields relate.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// The attribute names the table with its "PUB." qualifier and passes "inc", the same segment the
/// namespace ends in; the Description text is the only place in this class where the table's
/// purpose is written out.
/// </summary>
[TableMetadata("PUB.munrtf", "inc", Description = "munrtf. (Reconnection Transaction File)")]
internal class Munrtf
{
	public int company { get; set; }

	/// <summary>
	/// Account-style numbers here (acc, orig_acc, bank_acc) are decimal, not an integer type;
	/// converting one to int needs an explicit cast, which drops any fraction ((int)12.9m is 12)
	/// and throws OverflowException once the value passes int.MaxValue, as 12345678901m would.
	/// </summary>
	public decimal acc { get; set; }

	public decimal orig_acc { get; set; }

	public int cons_code { get; set; }

	/// <summary>
	/// DateTime is a value type and cannot be null, so DateTime.MinValue marks a date that was
	/// never assigned; a test for an unset recon_date compares against DateTime.MinValue, and the
	/// same holds for every other DateTime property in this class.
	/// </summary>
	public DateTime recon_date { get; set; } = DateTime.MinValue;

	public decimal w_augmen { get; set; }

	public string comments3 { get; set; } = string.Empty;

	/// <summary>
	/// deposit and deposit_paid are separate fields, and nothing here derives one from the other or
	/// keeps deposit_paid at or below deposit.
	/// </summary>
	public decimal deposit { get; set; }

	public decimal deposit_paid { get; set; }

	public string comments4 { get; set; } = string.Empty;

	/// <summary>
	/// A bool defaults to false, so a new instance reads as not approved until something sets this
	/// property.
	/// </summary>
	public bool approved { get; set; }

	public decimal bank_acc { get; set; }

	public int acc_type { get; set; }

	/// <summary>
	/// tfr_deposit, tfr_balance and pay_deposit are independent flags; the class does not stop more
	/// than one of them being true at the same time.
	/// </summary>
	public bool tfr_deposit { get; set; }

	public bool tfr_balance { get; set; }

	public bool pay_deposit { get; set; }

	public string fwd_addr1 { get; set; } = string.Empty;

	public string fwd_addr2 { get; set; } = string.Empty;

	public string fwd_addr3 { get; set; } = string.Empty;

	/// <summary>
	/// fwd_post is an int while pcode is a string, so a postal code with leading zeros loses them
	/// here: "0081" stored as a number reads back as 81.
	/// </summary>
	public int fwd_post { get; set; }

	public string fwd_phone { get; set; } = string.Empty;

	public string fwd_name { get; set; } = string.Empty;

	/// <summary>
	/// erf_no is decimal like the account fields, while town, suburb and dept further down are int,
	/// so mixing them in one comparison relies on the implicit widening from int to decimal.
	/// </summary>
	public decimal erf_no { get; set; }

	public string loc_no { get; set; } = string.Empty;

	public string loc_st { get; set; } = string.Empty;

	public string type { get; set; } = string.Empty;

	public int town { get; set; }

	public string idno { get; set; } = string.Empty;

	public string street { get; set; } = string.Empty;

	public string street_no { get; set; } = string.Empty;

	public string bank_name { get; set; } = string.Empty;

	public string name { get; set; } = string.Empty;

	public string lang { get; set; } = string.Empty;

	public string addr1 { get; set; } = string.Empty;

	public string addr2 { get; set; } = string.Empty;

	public string addr3 { get; set; } = string.Empty;

	public string pcode { get; set; } = string.Empty;

	public string phone { get; set; } = string.Empty;

	public string owner { get; set; } = string.Empty;

	/// <summary>
	/// con_elec, con_water and dis_elec sit together, but dis_water is declared much further down;
	/// all four are independent bools with no rule tying a con_ flag to its dis_ partner.
	/// </summary>
	public bool con_elec { get; set; }

	public bool con_water { get; set; }

	public bool dis_elec { get; set; }

	/// <summary>
	/// Money amounts are decimal, so sums such as e_connect + e_deposit stay exact to the cent:
	/// 0.10m + 0.20m is exactly 0.30m, which double arithmetic would not give.
	/// </summary>
	public decimal e_augmen { get; set; }

	public decimal e_cable { get; set; }

	public decimal e_connect { get; set; }

	public decimal e_deposit { get; set; }

	public decimal e_price { get; set; }

	public decimal w_connect { get; set; }

	public decimal w_deposit { get; set; }

	public decimal w_price { get; set; }

	public string elec_type { get; set; } = string.Empty;

	/// <summary>
	/// elec_amps and elec_kva are whole numbers; any fractional value from a source has to be
	/// rounded or cut before it lands here.
	/// </summary>
	public int elec_amps { get; set; }

	public int elec_kva { get; set; }

	public string water_type { get; set; } = string.Empty;

	public string elec_temp { get; set; } = string.Empty;

	public string elec_prep { get; set; } = string.Empty;

	public string elec_first { get; set; } = string.Empty;

	public string elec_contract { get; set; } = string.Empty;

	public string water_temp { get; set; } = string.Empty;

	public string water_prep { get; set; } = string.Empty;

	/// <summary>
	/// The e_elec_ group repeats the stems of the elec_ group (type, amps, kva, temp, prep, first)
	/// with its own fields; nothing copies values between the two groups, so each has to be set on
	/// its own.
	/// </summary>
	public string e_elec_type { get; set; } = string.Empty;

	public int e_elec_amps { get; set; }

	public int e_elec_kva { get; set; }

	public string e_elec_temp { get; set; } = string.Empty;

	public bool dis_water { get; set; }

	public bool e_test { get; set; }

	public string water_change { get; set; } = string.Empty;

	public string elec_change { get; set; } = string.Empty;

	public string mstatus { get; set; } = string.Empty;

	public string mcontract { get; set; } = string.Empty;

	public string vregno { get; set; } = string.Empty;

	public DateTime prevdate { get; set; } = DateTime.MinValue;

	public string prevaddres { get; set; } = string.Empty;

	public string nextkin { get; set; } = string.Empty;

	public string ref1 { get; set; } = string.Empty;

	public string ref2 { get; set; } = string.Empty;

	public string e_user { get; set; } = string.Empty;

	public bool staff { get; set; }

	public string proptype { get; set; } = string.Empty;

	public decimal income { get; set; }

	/// <summary>
	/// Many strings ending in d (proptyped, ownerd, statusd, contractd, langd, elec_typed and
	/// others) sit beside a field with the same stem and no d; the class keeps no link between each
	/// pair, so changing one leaves its partner as it was.
	/// </summary>
	public string desc_eng { get; set; } = string.Empty;

	public string proptyped { get; set; } = string.Empty;

	public string cons_des_eng { get; set; } = string.Empty;

	public bool w_test { get; set; }

	public string ownerd { get; set; } = string.Empty;

	public string statusd { get; set; } = string.Empty;

	public string contractd { get; set; } = string.Empty;

	public string langd { get; set; } = string.Empty;

	public string elec_typed { get; set; } = string.Empty;

	public string e_elec_typed { get; set; } = string.Empty;

	public string elec_tempd { get; set; } = string.Empty;

	public string e_elec_tempd { get; set; } = string.Empty;

	public string elec_prepd { get; set; } = string.Empty;

	public string e_elec_prepd { get; set; } = string.Empty;

	public string elec_firstd { get; set; } = string.Empty;

	public string e_elec_prep { get; set; } = string.Empty;

	public string e_elec_firstd { get; set; } = string.Empty;

	public string e_elec_first { get; set; } = string.Empty;

	public string water_tempd { get; set; } = string.Empty;

	public string water_prepd { get; set; } = string.Empty;

	public string acc_typed { get; set; } = string.Empty;

	public string comments1 { get; set; } = string.Empty;

	public string comments2 { get; set; } = string.Empty;

	/// <summary>
	/// Readings come in numbered slots: e_read1/e_read2 go with e_read_date1/2, e_meter1/2,
	/// e_tarif1/2, e_type1/2 and e_acc1/2, and the w_ prefix repeats the same shape; slot 1 and
	/// slot 2 are plain fields with no order or consistency kept between them.
	/// </summary>
	public decimal e_read1 { get; set; }

	public decimal e_read2 { get; set; }

	/// <summary>
	/// A slot whose date is still DateTime.MinValue while its reading is 0 is indistinguishable
	/// from a slot that was never filled, since both are just the defaults.
	/// </summary>
	public DateTime e_read_date1 { get; set; } = DateTime.MinValue;

	public DateTime e_read_date2 { get; set; } = DateTime.MinValue;

	public string e_meter1 { get; set; } = string.Empty;

	public string e_meter2 { get; set; } = string.Empty;

	public string w_meter1 { get; set; } = string.Empty;

	public string w_meter2 { get; set; } = string.Empty;

	public decimal w_read1 { get; set; }

	public decimal w_read2 { get; set; }

	public DateTime w_read_date1 { get; set; } = DateTime.MinValue;

	public DateTime w_read_date2 { get; set; } = DateTime.MinValue;

	public int e_tarif1 { get; set; }

	public int e_tarif2 { get; set; }

	public string e_type1 { get; set; } = string.Empty;

	public string e_type2 { get; set; } = string.Empty;

	public int w_tarif1 { get; set; }

	public int w_tarif2 { get; set; }

	public string w_type1 { get; set; } = string.Empty;

	public string w_type2 { get; set; } = string.Empty;

	public decimal e_acc1 { get; set; }

	public decimal e_acc2 { get; set; }

	public decimal w_acc1 { get; set; }

	public decimal w_acc2 { get; set; }

	public string prev_name { get; set; } = string.Empty;

	/// <summary>
	/// tot_due is a stored amount, not a sum worked out from the other decimal fields, so it stays
	/// at whatever value was loaded or assigned.
	/// </summary>
	public decimal tot_due { get; set; }

	public int employer { get; set; }

	public string employer_ref { get; set; } = string.Empty;

	public string refund_desc { get; set; } = string.Empty;

	public int no_accounts { get; set; }

	public bool print_account { get; set; }

	public bool accept_cheque { get; set; }

	/// <summary>
	/// job_no is an int, the same type as job_no in Munrtfc, so the two can be compared without
	/// conversion.
	/// </summary>
	public int job_no { get; set; }

	/// <summary>
	/// The six job_ flags (issued, altered, wip, complete, printed, deleted) are independent bools;
	/// the class allows any mix of them, including deleted together with complete.
	/// </summary>
	public bool job_issued { get; set; }

	public bool job_altered { get; set; }

	public bool job_wip { get; set; }

	public bool job_complete { get; set; }

	public bool job_printed { get; set; }

	public bool job_deleted { get; set; }

	/// <summary>
	/// Seven stamps follow one shape: a user string, a DateTime date and an int time (capt, appr,
	/// iss, pri, wip, del, alt). Because date and time are split, ordering two stamps means
	/// comparing the dates first and the int times only when the dates are equal.
	/// </summary>
	public string capt_user { get; set; } = string.Empty;

	public DateTime capt_date { get; set; } = DateTime.MinValue;

	/// <summary>
	/// A time of 0 is both the default and a possible stored value, so it alone cannot show whether
	/// a stamp was recorded; the matching date being DateTime.MinValue is the clearer sign.
	/// </summary>
	public int capt_time { get; set; }

	public string appr_user { get; set; } = string.Empty;

	public DateTime appr_date { get; set; } = DateTime.MinValue;

	public int appr_time { get; set; }

	public string iss_user { get; set; } = string.Empty;

	public DateTime iss_date { get; set; } = DateTime.MinValue;

	public int iss_time { get; set; }

	public string pri_user { get; set; } = string.Empty;

	public DateTime pri_date { get; set; } = DateTime.MinValue;

	public int pri_time { get; set; }

	public string wip_user { get; set; } = string.Empty;

	public DateTime wip_date { get; set; } = DateTime.MinValue;

	public int wip_time { get; set; }

	public string del_user { get; set; } = string.Empty;

	public DateTime del_date { get; set; } = DateTime.MinValue;

	public int del_time { get; set; }

	public string alt_user { get; set; } = string.Empty;

	public DateTime alt_date { get; set; } = DateTime.MinValue;

	public int alt_time { get; set; }

	public string bank_bankd { get; set; } = string.Empty;

	public int e_route { get; set; }

	public int w_route { get; set; }

	public string comments5 { get; set; } = string.Empty;

	public string comments6 { get; set; } = string.Empty;

	public string comments7 { get; set; } = string.Empty;

	public string plan_no { get; set; } = string.Empty;

	public string controller { get; set; } = string.Empty;

	public string ext { get; set; } = string.Empty;

	public int toilets { get; set; }

	public string area { get; set; } = string.Empty;

	public decimal est_cost { get; set; }

	/// <summary>
	/// recno and rec_date form another number-and-date pair; rec_date left at DateTime.MinValue
	/// means it was not assigned.
	/// </summary>
	public int recno { get; set; }

	public DateTime rec_date { get; set; } = DateTime.MinValue;

	public string cashier { get; set; } = string.Empty;

	public string building_types { get; set; } = string.Empty;

	public string st_code { get; set; } = string.Empty;

	/// <summary>
	/// printed is a separate field from job_printed and has its own column, so setting one leaves
	/// the other unchanged.
	/// </summary>
	public bool printed { get; set; }

	public DateTime inst_date { get; set; } = DateTime.MinValue;

	public string inst_name { get; set; } = string.Empty;

	public string inst_meter_no { get; set; } = string.Empty;

	public int job_location { get; set; }

	public string inst_reading { get; set; } = string.Empty;

	public string purpose { get; set; } = string.Empty;

	public string contractor { get; set; } = string.Empty;

	/// <summary>
	/// pipe_width and old_pipe_width are both int and independent; nothing here compares them or
	/// requires them to differ.
	/// </summary>
	public int pipe_width { get; set; }

	public int old_pipe_width { get; set; }

	public string job_comments { get; set; } = string.Empty;

	public DateTime fin_date { get; set; } = DateTime.MinValue;

	public string fin_gcode { get; set; } = string.Empty;

	/// <summary>
	/// fin_time is a string, unlike the int *_time fields above, so comparing it with them means
	/// parsing it first, and an empty string is its default.
	/// </summary>
	public string fin_time { get; set; } = string.Empty;

	public string pdf_doc { get; set; } = string.Empty;

	public string xls_doc { get; set; } = string.Empty;

	public string bank_no { get; set; } = string.Empty;

	public int suburb { get; set; }

	public string charge_type { get; set; } = string.Empty;

	public string cell { get; set; } = string.Empty;

	public int dept { get; set; }

	public string email_add { get; set; } = string.Empty;

	/// <summary>
	/// Each constant is a stored column name wrapped in double quotes, with underscores in the
	/// property name turned into hyphens: recon_date maps to "recon-date". In standard SQL an
	/// unquoted recon-date would parse as recon minus date, and the quotes make it a single
	/// identifier.
	/// </summary>
	internal static class Columns
	{
		/// <summary>
		/// Names with no hyphen, such as company, still carry quotes, so every constant can go into
		/// query text the same way without checking which ones need quoting.
		/// </summary>
		public const string company = "\"company\"";
		public const string acc = "\"acc\"";
		public const string orig_acc = "\"orig-acc\"";
		public const string cons_code = "\"cons-code\"";
		public const string recon_date = "\"recon-date\"";
		public const string w_augmen = "\"w-augmen\"";
		public const string comments3 = "\"comments3\"";
		public const string deposit = "\"deposit\"";
		public const string deposit_paid = "\"deposit-paid\"";
		public const string comments4 = "\"comments4\"";
		public const string approved = "\"approved\"";
		public const string bank_acc = "\"bank-acc\"";
		public const string acc_type = "\"acc-type\"";
		public const string tfr_deposit = "\"tfr-deposit\"";
		public const string tfr_balance = "\"tfr-balance\"";
		public const string pay_deposit = "\"pay-deposit\"";
		public const string fwd_addr1 = "\"fwd-addr1\"";
		public const string fwd_addr2 = "\"fwd-addr2\"";
		public const string fwd_addr3 = "\"fwd-addr3\"";
		public const string fwd_post = "\"fwd-post\"";
		public const string fwd_phone = "\"fwd-phone\"";
		public const string fwd_name = "\"fwd-name\"";
		public const string erf_no = "\"erf-no\"";
		public const string loc_no = "\"loc-no\"";
		public const string loc_st = "\"loc-st\"";
		public const string type = "\"type\"";
		public const string town = "\"town\"";
		public const string idno = "\"idno\"";
		public const string street = "\"street\"";
		public const string street_no = "\"street-no\"";
		public const string bank_name = "\"bank-name\"";
		public const string name = "\"name\"";
		public const string lang = "\"lang\"";
		public const string addr1 = "\"addr1\"";
		public const string addr2 = "\"addr2\"";
		public const string addr3 = "\"addr3\"";
		public const string pcode = "\"pcode\"";
		public const string phone = "\"phone\"";
		public const string owner = "\"owner\"";
		public const string con_elec = "\"con-elec\"";
		public const string con_water = "\"con-water\"";
		public const string dis_elec = "\"dis-elec\"";
		public const string e_augmen = "\"e-augmen\"";
		public const string e_cable = "\"e-cable\"";
		public const string e_connect = "\"e-connect\"";
		public const string e_deposit = "\"e-deposit\"";
		public const string e_price = "\"e-price\"";
		public const string w_connect = "\"w-connect\"";
		public const string w_deposit = "\"w-deposit\"";
		public const string w_price = "\"w-price\"";
		public const string elec_type = "\"elec-type\"";
		public const string elec_amps = "\"elec-amps\"";
		public const string elec_kva = "\"elec-kva\"";
		public const string water_type = "\"water-type\"";
		public const string elec_temp = "\"elec-temp\"";
		public const string elec_prep = "\"elec-prep\"";
		public const string elec_first = "\"elec-first\"";
		public const string elec_contract = "\"elec-contract\"";
		public const string water_temp = "\"water-temp\"";
		public const string water_prep = "\"water-prep\"";
		public const string e_elec_type = "\"e-elec-type\"";
		public const string e_elec_amps = "\"e-elec-amps\"";
		public const string e_elec_kva = "\"e-elec-kva\"";
		public const string e_elec_temp = "\"e-elec-temp\"";
		public const string dis_water = "\"dis-water\"";
		public const string e_test = "\"e-test\"";
		public const string water_change = "\"water-change\"";
		public const string elec_change = "\"elec-change\"";
		public const string mstatus = "\"mstatus\"";
		public const string mcontract = "\"mcontract\"";
		public const string vregno = "\"vregno\"";
		public const string prevdate = "\"prevdate\"";
		/// <summary>
		/// The stored spelling is prevaddres; the constant has to match it character for character,
		/// so the property can be renamed only if this string stays as it is.
		/// </summary>
		public const string prevaddres = "\"prevaddres\"";
		public const string nextkin = "\"nextkin\"";
		public const string ref1 = "\"ref1\"";
		public const string ref2 = "\"ref2\"";
		public const string e_user = "\"e-user\"";
		public const string staff = "\"staff\"";
		public const string proptype = "\"proptype\"";
		public const string income = "\"income\"";
		public const string desc_eng = "\"desc-eng\"";
		public const string proptyped = "\"proptyped\"";
		public const string cons_des_eng = "\"cons-des-eng\"";
		public const string w_test = "\"w-test\"";
		public const string ownerd = "\"ownerd\"";
		public const string statusd = "\"statusd\"";
		public const string contractd = "\"contractd\"";
		public const string langd = "\"langd\"";
		public const string elec_typed = "\"elec-typed\"";
		public const string e_elec_typed = "\"e-elec-typed\"";
		public const string elec_tempd = "\"elec-tempd\"";
		public const string e_elec_tempd = "\"e-elec-tempd\"";
		public const string elec_prepd = "\"elec-prepd\"";
		public const string e_elec_prepd = "\"e-elec-prepd\"";
		public const string elec_firstd = "\"elec-firstd\"";
		public const string e_elec_prep = "\"e-elec-prep\"";
		public const string e_elec_firstd = "\"e-elec-firstd\"";
		public const string e_elec_first = "\"e-elec-first\"";
		public const string water_tempd = "\"water-tempd\"";
		public const string water_prepd = "\"water-prepd\"";
		public const string acc_typed = "\"acc-typed\"";
		public const string comments1 = "\"comments1\"";
		public const string comments2 = "\"comments2\"";
		public const string e_read1 = "\"e-read1\"";
		public const string e_read2 = "\"e-read2\"";
		public const string e_read_date1 = "\"e-read-date1\"";
		public const string e_read_date2 = "\"e-read-date2\"";
		public const string e_meter1 = "\"e-meter1\"";
		public const string e_meter2 = "\"e-meter2\"";
		public const string w_meter1 = "\"w-meter1\"";
		public const string w_meter2 = "\"w-meter2\"";
		public const string w_read1 = "\"w-read1\"";
		public const string w_read2 = "\"w-read2\"";
		public const string w_read_date1 = "\"w-read-date1\"";
		public const string w_read_date2 = "\"w-read-date2\"";
		/// <summary>
		/// From e_tarif1 on, the constants are grouped differently from the properties (tarif, acc,
		/// type here; tarif, type, acc above); their order has no effect because each constant is
		/// reached by name.
		/// </summary>
		public const string e_tarif1 = "\"e-tarif1\"";
		public const string e_tarif2 = "\"e-tarif2\"";
		public const string w_tarif1 = "\"w-tarif1\"";
		public const string w_tarif2 = "\"w-tarif2\"";
		public const string e_acc1 = "\"e-acc1\"";
		public const string e_acc2 = "\"e-acc2\"";
		public const string w_acc1 = "\"w-acc1\"";
		public const string w_acc2 = "\"w-acc2\"";
		public const string e_type1 = "\"e-type1\"";
		public const string e_type2 = "\"e-type2\"";
		public const string w_type1 = "\"w-type1\"";
		public const string w_type2 = "\"w-type2\"";
		public const string prev_name = "\"prev-name\"";
		public const string tot_due = "\"tot-due\"";
		public const string employer = "\"employer\"";
		public const string employer_ref = "\"employer-ref\"";
		/// <summary>
		/// refund_desc comes after accept_cheque here but before no_accounts among the properties,
		/// another place where the two lists are ordered differently.
		/// </summary>
		public const string no_accounts = "\"no-accounts\"";
		public const string print_account = "\"print-account\"";
		public const string accept_cheque = "\"accept-cheque\"";
		public const string refund_desc = "\"refund-desc\"";
		public const string job_no = "\"job-no\"";
		public const string job_issued = "\"job-issued\"";
		public const string job_altered = "\"job-altered\"";
		public const string job_wip = "\"job-wip\"";
		public const string job_complete = "\"job-complete\"";
		public const string job_printed = "\"job-printed\"";
		public const string job_deleted = "\"job-deleted\"";
		public const string capt_user = "\"capt-user\"";
		public const string capt_date = "\"capt-date\"";
		public const string capt_time = "\"capt-time\"";
		public const string appr_user = "\"appr-user\"";
		public const string appr_date = "\"appr-date\"";
		public const string appr_time = "\"appr-time\"";
		public const string iss_user = "\"iss-user\"";
		public const string iss_date = "\"iss-date\"";
		public const string iss_time = "\"iss-time\"";
		public const string pri_user = "\"pri-user\"";
		public const string pri_date = "\"pri-date\"";
		public const string pri_time = "\"pri-time\"";
		public const string wip_user = "\"wip-user\"";
		public const string wip_date = "\"wip-date\"";
		public const string wip_time = "\"wip-time\"";
		public const string del_user = "\"del-user\"";
		public const string del_date = "\"del-date\"";
		public const string del_time = "\"del-time\"";
		public const string alt_user = "\"alt-user\"";
		public const string alt_date = "\"alt-date\"";
		public const string alt_time = "\"alt-time\"";
		public const string bank_bankd = "\"bank-bankd\"";
		public const string e_route = "\"e-route\"";
		public const string w_route = "\"w-route\"";
		public const string comments5 = "\"comments5\"";
		public const string comments6 = "\"comments6\"";
		public const string comments7 = "\"comments7\"";
		public const string plan_no = "\"plan-no\"";
		public const string controller = "\"controller\"";
		public const string ext = "\"ext\"";
		public const string toilets = "\"toilets\"";
		public const string area = "\"area\"";
		public const string est_cost = "\"est-cost\"";
		public const string recno = "\"recno\"";
		public const string rec_date = "\"rec-date\"";
		public const string cashier = "\"cashier\"";
		public const string building_types = "\"building-types\"";
		public const string st_code = "\"st-code\"";
		public const string printed = "\"printed\"";
		public const string inst_date = "\"inst-date\"";
		public const string inst_name = "\"inst-name\"";
		public const string inst_meter_no = "\"inst-meter-no\"";
		public const string job_location = "\"job-location\"";
		public const string inst_reading = "\"inst-reading\"";
		public const string purpose = "\"purpose\"";
		public const string contractor = "\"contractor\"";
		public const string pipe_width = "\"pipe-width\"";
		public const string old_pipe_width = "\"old-pipe-width\"";
		public const string job_comments = "\"job-comments\"";
		public const string fin_date = "\"fin-date\"";
		public const string fin_gcode = "\"fin-gcode\"";
		public const string fin_time = "\"fin-time\"";
		public const string pdf_doc = "\"pdf-doc\"";
		public const string xls_doc = "\"xls-doc\"";
		public const string bank_no = "\"bank-no\"";
		public const string suburb = "\"suburb\"";
		public const string charge_type = "\"charge-type\"";
		public const string cell = "\"cell\"";
		public const string dept = "\"dept\"";
		/// <summary>
		/// Like the others, email_add differs from its property name only by the hyphen and the
		/// surrounding quotes.
		/// </summary>
		public const string email_add = "\"email-add\"";
	}
}
