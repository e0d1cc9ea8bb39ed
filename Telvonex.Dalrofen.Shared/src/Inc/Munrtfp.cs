/*
 * Maps one row of the PUB.munrtfp table in the inc schema to a flat set of settable properties,
 * one per column, with the TableMetadata attribute carrying the table name, schema and description
 * for whatever code reads that attribute. The nested Columns class gives each column's database
 * name as a double-quoted identifier, because names such as orig-acc contain hyphens that cannot
 * appear in C# identifiers. The properties hold no logic and no parsed views. Strings start empty
 * and dates start at DateTime.MinValue, so a freshly built instance has no null strings and uses
 * one fixed value for every unset date.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// The first argument is the schema-qualified table name, and the second, inc, matches the Inc
/// namespace the class sits in; Columns supplies only bare column names, so the table name must
/// come from here.
/// </summary>
[TableMetadata("PUB.munrtfp", "inc",
    Description = "munrtfp. (Reconnection Transaction File)")]
internal class Munrtfp
{
    /// <summary>
    /// company is an int while acc is a decimal, so the two cannot be swapped or compared directly
    /// without conversion.
    /// </summary>
    public int company { get; set; }
    /// <summary>
    /// acc, orig_acc and bank_acc are decimal, not int, so a value beyond the Int32 range, for
    /// example 12345678901, still fits without overflow.
    /// </summary>
    public decimal acc { get; set; }
    public decimal orig_acc { get; set; }
    public int cons_code { get; set; }
    /// <summary>
    /// recon_date starts at DateTime.MinValue and can never be null, since DateTime is a value
    /// type; code that tests whether the date was set must compare against MinValue.
    /// </summary>
    public DateTime recon_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Amounts such as w_augmen, deposit and deposit_paid are decimal, which keeps base-10 values
    /// exact: 0.1 plus 0.2 gives exactly 0.3 here, where double would not.
    /// </summary>
    public decimal w_augmen { get; set; }
    public decimal deposit { get; set; }
    public decimal deposit_paid { get; set; }
    /// <summary>
    /// Every string property defaults to string.Empty, so reading name on a new instance yields an
    /// empty string rather than null; a null appears only if a caller assigns one.
    /// </summary>
    public string name { get; set; } = string.Empty;
    public decimal bank_acc { get; set; }
    public int acc_type { get; set; }
    /// <summary>
    /// approved is a string, not a bool, so whatever text the column holds passes through unchanged
    /// and no flag conversion happens here.
    /// </summary>
    public string approved { get; set; } = string.Empty;
    public string con_elec { get; set; } = string.Empty;
    public string con_water { get; set; } = string.Empty;
    /// <summary>
    /// fwd_addr1 to fwd_addr3 are three separate columns, not a list, and unlike the
    /// semicolon-joined fields in Munsddesc they have no parsed view.
    /// </summary>
    public string fwd_addr1 { get; set; } = string.Empty;
    public string fwd_addr2 { get; set; } = string.Empty;
    public string fwd_addr3 { get; set; } = string.Empty;
    /// <summary>
    /// fwd_post is an int while pcode below is a string, so a value with leading zeros such as 0157
    /// keeps them only in pcode; in fwd_post it becomes 157.
    /// </summary>
    public int fwd_post { get; set; }
    public string fwd_phone { get; set; } = string.Empty;
    public string fwd_name { get; set; } = string.Empty;
    /// <summary>
    /// erf_no and town are ints, so they cannot hold letters or leading zeros; street_no, by
    /// contrast, is a string.
    /// </summary>
    public int erf_no { get; set; }
    public string type { get; set; } = string.Empty;
    public int town { get; set; }
    /// <summary>
    /// idno is text, so any leading zeros or letters in the column are kept exactly as stored.
    /// </summary>
    public string idno { get; set; } = string.Empty;
    public string street { get; set; } = string.Empty;
    public string street_no { get; set; } = string.Empty;
    public string bank_name { get; set; } = string.Empty;
    public string lang { get; set; } = string.Empty;
    public string addr1 { get; set; } = string.Empty;
    public string addr2 { get; set; } = string.Empty;
    public string addr3 { get; set; } = string.Empty;
    public string pcode { get; set; } = string.Empty;
    public string phone { get; set; } = string.Empty;
    /// <summary>
    /// owner and ownerd are two separate columns; setting one never changes the other, and the same
    /// holds for each base name and its d-suffixed partner further down.
    /// </summary>
    public string owner { get; set; } = string.Empty;
    public string dis_elec { get; set; } = string.Empty;
    /// <summary>
    /// The e_ and w_ amounts are independent decimals; no property adds them up, so any total such
    /// as tot_due is a stored column, not a derived value.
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
    /// elec_amps and elec_kva are whole numbers, so a fractional value cannot be held, and nothing
    /// here keeps them in step with e_elec_amps and e_elec_kva.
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
    /// e_elec_type and elec_type are distinct columns with no link in code, so a caller that
    /// updates one must update the other itself if both are meant to agree.
    /// </summary>
    public string e_elec_type { get; set; } = string.Empty;
    public int e_elec_amps { get; set; }
    public int e_elec_kva { get; set; }
    public string e_elec_temp { get; set; } = string.Empty;
    public string dis_water { get; set; } = string.Empty;
    public string e_test { get; set; } = string.Empty;
    public string water_change { get; set; } = string.Empty;
    public string elec_change { get; set; } = string.Empty;
    public string mstatus { get; set; } = string.Empty;
    public string mcontract { get; set; } = string.Empty;
    public string vregno { get; set; } = string.Empty;
    /// <summary>
    /// prevdate defaults to DateTime.MinValue like the other dates, so an unset value reads as that
    /// sentinel, not as today.
    /// </summary>
    public DateTime prevdate { get; set; } = DateTime.MinValue;
    public string prevaddres { get; set; } = string.Empty;
    /// <summary>
    /// income is declared here but listed after proptype in Columns; since the constants are
    /// matched by name, the different order does not matter.
    /// </summary>
    public decimal income { get; set; }
    public string nextkin { get; set; } = string.Empty;
    public string ref1 { get; set; } = string.Empty;
    public string ref2 { get; set; } = string.Empty;
    public string e_user { get; set; } = string.Empty;
    public string pay_deposit { get; set; } = string.Empty;
    public string staff { get; set; } = string.Empty;
    public string tfr_balance { get; set; } = string.Empty;
    public string tfr_deposit { get; set; } = string.Empty;
    public string proptype { get; set; } = string.Empty;
    /// <summary>
    /// The d-suffixed strings from here to acc_typed are each their own column; none is filled from
    /// its base-named property by this class.
    /// </summary>
    public string desc_eng { get; set; } = string.Empty;
    public string proptyped { get; set; } = string.Empty;
    public string cons_des_eng { get; set; } = string.Empty;
    public string w_test { get; set; } = string.Empty;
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
    /// <summary>
    /// comments1 and comments2 are two fixed columns, so text beyond them has no third slot to go
    /// into.
    /// </summary>
    public string comments1 { get; set; } = string.Empty;
    public string comments2 { get; set; } = string.Empty;
    /// <summary>
    /// Readings, read dates, meters, tariffs, amounts and types come in numbered pairs for both the
    /// e_ and the w_ prefix; a third entry would need new properties and matching Columns
    /// constants.
    /// </summary>
    public decimal e_read1 { get; set; }
    public decimal e_read2 { get; set; }
    /// <summary>
    /// An unread slot keeps DateTime.MinValue here while its matching reading stays 0, so pairing a
    /// zero reading with a MinValue date shows that nothing was assigned.
    /// </summary>
    public DateTime e_read_date1 { get; set; } = DateTime.MinValue;
    public DateTime e_read_date2 { get; set; } = DateTime.MinValue;
    public string e_meter1 { get; set; } = string.Empty;
    public string e_meter2 { get; set; } = string.Empty;
    public decimal w_read1 { get; set; }
    public decimal w_read2 { get; set; }
    public string w_meter1 { get; set; } = string.Empty;
    public string w_meter2 { get; set; } = string.Empty;
    public DateTime w_read_date1 { get; set; } = DateTime.MinValue;
    public DateTime w_read_date2 { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Tariff fields are ints, while the matching account fields e_acc1 to w_acc2 are decimals, so
    /// the two sets cannot be mixed without conversion.
    /// </summary>
    public int e_tarif1 { get; set; }
    public int e_tarif2 { get; set; }
    public int w_tarif1 { get; set; }
    public int w_tarif2 { get; set; }
    public decimal e_acc1 { get; set; }
    public decimal e_acc2 { get; set; }
    public decimal w_acc1 { get; set; }
    public decimal w_acc2 { get; set; }
    public string e_type1 { get; set; } = string.Empty;
    public string e_type2 { get; set; } = string.Empty;
    public string w_type1 { get; set; } = string.Empty;
    public string w_type2 { get; set; } = string.Empty;
    public string prev_name { get; set; } = string.Empty;
    /// <summary>
    /// tot_due is stored as given and not recomputed from the e_ and w_ amounts above.
    /// </summary>
    public decimal tot_due { get; set; }
    public int employer { get; set; }
    public string employer_ref { get; set; } = string.Empty;
    /// <summary>
    /// no_accounts is a plain int with no check against any list, so it can disagree with the pairs
    /// above without any error.
    /// </summary>
    public int no_accounts { get; set; }
    public string print_account { get; set; } = string.Empty;
    public string accept_cheque { get; set; } = string.Empty;
    public string refund_desc { get; set; } = string.Empty;
    /// <summary>
    /// job_no is an int, while the job status fields that follow are strings holding the column
    /// text unchanged.
    /// </summary>
    public int job_no { get; set; }
    public string job_issued { get; set; } = string.Empty;
    public string job_altered { get; set; } = string.Empty;
    public string job_wip { get; set; } = string.Empty;
    public string job_complete { get; set; } = string.Empty;
    public string job_printed { get; set; } = string.Empty;
    public string job_deleted { get; set; } = string.Empty;
    /// <summary>
    /// Each stage, from capt here through alt, keeps a user, a date and an int time as three
    /// separate columns; combining the date and time into one instant is left to callers.
    /// </summary>
    public string capt_user { get; set; } = string.Empty;
    public DateTime capt_date { get; set; } = DateTime.MinValue;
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
    /// <summary>
    /// bank_bankd sits apart from bank_name and bank_no and is not filled from them.
    /// </summary>
    public string bank_bankd { get; set; } = string.Empty;
    public int e_route { get; set; }
    public int w_route { get; set; }
    /// <summary>
    /// loc_no and loc_st are strings, so values with letters or leading zeros keep their exact
    /// text.
    /// </summary>
    public string loc_no { get; set; } = string.Empty;
    public string loc_st { get; set; } = string.Empty;
    /// <summary>
    /// bank_no is a string while bank_acc is a decimal, so the two hold differently typed values
    /// and are never converted here.
    /// </summary>
    public string bank_no { get; set; } = string.Empty;
    /// <summary>
    /// Each constant has the same name as its property and holds the column name in double quotes,
    /// with underscores turned into hyphens; for example orig_acc maps to "orig-acc". The quotes
    /// are part of the value so it can go straight into query text as a quoted identifier. The
    /// constants follow a different order from the properties, so match them by name, never by
    /// position.
    /// </summary>
    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string acc = "\"acc\"";
        public const string orig_acc = "\"orig-acc\"";
        public const string cons_code = "\"cons-code\"";
        public const string recon_date = "\"recon-date\"";
        public const string w_augmen = "\"w-augmen\"";
        public const string deposit = "\"deposit\"";
        public const string deposit_paid = "\"deposit-paid\"";
        public const string name = "\"name\"";
        public const string bank_acc = "\"bank-acc\"";
        public const string acc_type = "\"acc-type\"";
        public const string approved = "\"approved\"";
        public const string con_elec = "\"con-elec\"";
        public const string con_water = "\"con-water\"";
        public const string fwd_addr1 = "\"fwd-addr1\"";
        public const string fwd_addr2 = "\"fwd-addr2\"";
        public const string fwd_addr3 = "\"fwd-addr3\"";
        public const string fwd_post = "\"fwd-post\"";
        public const string fwd_phone = "\"fwd-phone\"";
        public const string fwd_name = "\"fwd-name\"";
        public const string erf_no = "\"erf-no\"";
        public const string type = "\"type\"";
        public const string town = "\"town\"";
        public const string idno = "\"idno\"";
        public const string street = "\"street\"";
        public const string street_no = "\"street-no\"";
        public const string bank_name = "\"bank-name\"";
        public const string lang = "\"lang\"";
        public const string addr1 = "\"addr1\"";
        public const string addr2 = "\"addr2\"";
        public const string addr3 = "\"addr3\"";
        public const string pcode = "\"pcode\"";
        public const string phone = "\"phone\"";
        public const string owner = "\"owner\"";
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
        public const string prevaddres = "\"prevaddres\"";
        public const string nextkin = "\"nextkin\"";
        public const string ref1 = "\"ref1\"";
        public const string ref2 = "\"ref2\"";
        public const string e_user = "\"e-user\"";
        public const string pay_deposit = "\"pay-deposit\"";
        public const string staff = "\"staff\"";
        public const string tfr_balance = "\"tfr-balance\"";
        public const string tfr_deposit = "\"tfr-deposit\"";
        public const string proptype = "\"proptype\"";
        /// <summary>
        /// income is listed here after proptype, though the property sits after prevaddres; only
        /// the name links the two.
        /// </summary>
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
        /// <summary>
        /// The w_meter constants come before the w_read ones here, which is the reverse of the
        /// property order.
        /// </summary>
        public const string w_meter1 = "\"w-meter1\"";
        public const string w_meter2 = "\"w-meter2\"";
        public const string w_read1 = "\"w-read1\"";
        public const string w_read2 = "\"w-read2\"";
        public const string w_read_date1 = "\"w-read-date1\"";
        public const string w_read_date2 = "\"w-read-date2\"";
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
        public const string loc_no = "\"loc-no\"";
        public const string loc_st = "\"loc-st\"";
        public const string bank_no = "\"bank-no\"";
    }
}
