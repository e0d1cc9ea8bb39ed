/*
 * Holds one row of the PUB.paypmfaf table as a plain property bag, with a nested Columns class
 * that gives the quoted database column name for each property. The class has no methods and only
 * carries values. Every property has an initializer with a non-null default, so a new instance
 * never exposes null. The database column names use hyphens, which C# identifiers cannot contain,
 * so the properties use underscores and the matching Columns constant holds the hyphenated,
 * double-quoted form. For example, addr1 pairs with "addr1" and birth_date pairs with
 * "birth-date".
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    /// The attribute gives the table name PUB.paypmfaf, the second argument "hrs" and a
    /// description. The class is internal, so only code in the same assembly can create or read
    /// these rows.
    /// </summary>
    [TableMetadata("PUB.paypmfaf", "hrs", Description = "Paypmf Audit File")]
    internal class Paypmfaf
    {
        /// <summary>
        /// String properties default to string.Empty rather than null, so on a new instance callers
        /// can use Length or Trim without a null check. A later assignment can still set null,
        /// because the setters do not guard against it.
        /// </summary>
        public string action_code { get; set; } = string.Empty;
        public string addr1 { get; set; } = string.Empty;
        public string addr2 { get; set; } = string.Empty;
        public string addr3 { get; set; } = string.Empty;
        /// <summary>
        /// Date properties default to DateTime.MinValue, which serves as the "no date" value on a
        /// new instance. A non-nullable DateTime can never be null, so code that asks whether
        /// appoint_date or any other date is set must compare against DateTime.MinValue.
        /// </summary>
        public DateTime appoint_date { get; set; } = DateTime.MinValue;
        public DateTime appraisal_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// bank_acc is text while bank_code is an int. The same text-plus-int split appears again
        /// in the h_bank_acc and h_bank_code pair further down.
        /// </summary>
        public string bank_acc { get; set; } = string.Empty;
        public int bank_code { get; set; } = 0;
        public DateTime birth_date { get; set; } = DateTime.MinValue;
        public DateTime bonus_date { get; set; } = DateTime.MinValue;
        public string contact { get; set; } = string.Empty;
        /// <summary>
        /// cost_centre is a decimal here, whereas Paypost declares its own cost_centre as an int.
        /// Joining or comparing the two needs an explicit conversion, and a value with a fraction
        /// would not fit the int side.
        /// </summary>
        public decimal cost_centre { get; set; } = 0m;
        public int dept { get; set; } = 0;
        public string echange { get; set; } = string.Empty;
        /// <summary>
        /// Boolean flags such as em_bread start as false, so an instance that was never filled
        /// reads as every flag being off rather than as unknown.
        /// </summary>
        public bool em_bread { get; set; } = false;
        public bool em_bus { get; set; } = false;
        /// <summary>
        /// Int fields start at 0. Because 0 is also a legal count or code, a zero does not by
        /// itself show that the value was ever loaded.
        /// </summary>
        public int em_cr_acc_fsick { get; set; } = 0;
        public int em_cr_acc_hsick { get; set; } = 0;
        /// <summary>
        /// Fractional fields use decimal, which holds base-10 values such as 0.1 exactly, unlike
        /// double. Their default is 0m.
        /// </summary>
        public decimal em_cr_bonus { get; set; } = 0m;
        public int em_cr_fsick { get; set; } = 0;
        public int em_cr_hsick { get; set; } = 0;
        public decimal em_cr_yr { get; set; } = 0m;
        /// <summary>
        /// em_dat_chg is a DateTime, while the related em_time_chg further down is a string and
        /// em_id_chg is text. The date and the time therefore arrive in two fields of different
        /// types, and a caller must combine them if it needs a single moment.
        /// </summary>
        public DateTime em_dat_chg { get; set; } = DateTime.MinValue;
        public DateTime em_dat_cr { get; set; } = DateTime.MinValue;
        public DateTime em_dat_cr_sick { get; set; } = DateTime.MinValue;
        public string em_gra_out { get; set; } = string.Empty;
        public bool em_half_not { get; set; } = false;
        public string em_id_chg { get; set; } = string.Empty;
        public bool em_mun_hou { get; set; } = false;
        public string em_nw_id { get; set; } = string.Empty;
        public string em_occ_out { get; set; } = string.Empty;
        public string em_passport { get; set; } = string.Empty;
        public decimal em_proj_sal { get; set; } = 0m;
        public string em_reason { get; set; } = string.Empty;
        public string em_service { get; set; } = string.Empty;
        public decimal em_tem_tar { get; set; } = 0m;
        /// <summary>
        /// emp_code is an int, whereas old_emp_code further down is a string, so moving a value
        /// between them needs a parse or a format step. int.Parse on an empty old_emp_code would
        /// throw a FormatException.
        /// </summary>
        public int emp_code { get; set; } = 0;
        public string etype { get; set; } = string.Empty;
        public string first_names { get; set; } = string.Empty;
        public string grad_nr { get; set; } = string.Empty;
        public int grade { get; set; } = 0;
        public string id_no { get; set; } = string.Empty;
        public DateTime incr_date { get; set; } = DateTime.MinValue;
        public string inits { get; set; } = string.Empty;
        public DateTime leave_date { get; set; } = DateTime.MinValue;
        public int leave_ind { get; set; } = 0;
        public bool long_serv { get; set; } = false;
        public string lv_grp { get; set; } = string.Empty;
        public string maid_no { get; set; } = string.Empty;
        public string mstatus { get; set; } = string.Empty;
        public string mtable { get; set; } = string.Empty;
        public int no_dep_maid { get; set; } = 0;
        public int no_dep_tax { get; set; } = 0;
        /// <summary>
        /// notch is a decimal but sal_notch below is an int. Copying notch into sal_notch needs a
        /// cast that drops any fraction; for example, (int)3.5m gives 3.
        /// </summary>
        public decimal notch { get; set; } = 0m;
        public string sub_occup { get; set; } = string.Empty;
        public string occupation { get; set; } = string.Empty;
        public string on_leave { get; set; } = string.Empty;
        public string pay_freq { get; set; } = string.Empty;
        public string pay_method { get; set; } = string.Empty;
        public int pay_pt { get; set; } = 0;
        public string pcode { get; set; } = string.Empty;
        public int pd_on_leave { get; set; } = 0;
        public int pds_worked { get; set; } = 0;
        public string pens_no { get; set; } = string.Empty;
        public string race { get; set; } = string.Empty;
        public int sal_notch { get; set; } = 0;
        public string sal_scale { get; set; } = string.Empty;
        public string sex { get; set; } = string.Empty;
        public bool site_flag { get; set; } = false;
        public string spouse { get; set; } = string.Empty;
        public DateTime start_date { get; set; } = DateTime.MinValue;
        public int start_pd { get; set; } = 0;
        public decimal std_hrs_per { get; set; } = 0m;
        public string surname { get; set; } = string.Empty;
        public decimal tax_amt { get; set; } = 0m;
        public decimal tax_amt_xtra { get; set; } = 0m;
        public string tax_method { get; set; } = string.Empty;
        public string tax_mth_xtra { get; set; } = string.Empty;
        public string tax_no { get; set; } = string.Empty;
        public string em_snap_flag { get; set; } = string.Empty;
        public string em_prog_name { get; set; } = string.Empty;
        public DateTime em_dat_cr_bonus { get; set; } = DateTime.MinValue;
        public bool em_supervisor { get; set; } = false;
        public bool em_trainer { get; set; } = false;
        public bool irp_flag { get; set; } = false;
        public int em_recid { get; set; } = 0;
        /// <summary>
        /// em_time_chg is kept as text, so its format is whatever the writer stored. Nothing in
        /// this class parses or checks it.
        /// </summary>
        public string em_time_chg { get; set; } = string.Empty;
        public string em_title { get; set; } = string.Empty;
        public string em_lang { get; set; } = string.Empty;
        public DateTime marry_date { get; set; } = DateTime.MinValue;
        public bool spouse_ins { get; set; } = false;
        public bool group_ins { get; set; } = false;
        public bool union_mem { get; set; } = false;
        public bool bonus_lump_tax { get; set; } = false;
        public string grp_ins_ref { get; set; } = string.Empty;
        public bool paycalc_ind { get; set; } = false;
        public DateTime spouse_bdate { get; set; } = DateTime.MinValue;
        public string sex2 { get; set; } = string.Empty;
        public int pens_code { get; set; } = 0;
        public int pens_cd_co { get; set; } = 0;
        public DateTime gen_incr { get; set; } = DateTime.MinValue;
        public decimal leave_days { get; set; } = 0m;
        public DateTime new_start_date { get; set; } = DateTime.MinValue;
        public bool incr_allow { get; set; } = false;
        public string pay_hpay_mth { get; set; } = string.Empty;
        public string acc_type { get; set; } = string.Empty;
        /// <summary>
        /// h_bank_acc, h_acc_type and h_bank_code have the same types as bank_acc, acc_type and
        /// bank_code (string, string, int). The row therefore carries a second, independent set of
        /// banking fields.
        /// </summary>
        public string h_bank_acc { get; set; } = string.Empty;
        public string h_acc_type { get; set; } = string.Empty;
        public int no_dep_ma_c { get; set; } = 0;
        public string directive { get; set; } = string.Empty;
        public string email { get; set; } = string.Empty;
        public string name_friendly { get; set; } = string.Empty;
        public string cell { get; set; } = string.Empty;
        public string fax { get; set; } = string.Empty;
        public int h_bank_code { get; set; } = 0;
        public decimal ma_savings { get; set; } = 0m;
        public string ma_sav_type { get; set; } = string.Empty;
        public int non_sub_adeps { get; set; } = 0;
        public int non_sub_cdeps { get; set; } = 0;
        public string po_sys { get; set; } = string.Empty;
        public string old_emp_code { get; set; } = string.Empty;
        public string old_grad_nr { get; set; } = string.Empty;
        public string tel { get; set; } = string.Empty;
        public DateTime contract_end_date { get; set; } = DateTime.MinValue;
        public string leave_e_type { get; set; } = string.Empty;
        public DateTime qualify_date { get; set; } = DateTime.MinValue;
        public string tel_claim_cat { get; set; } = string.Empty;
        public int qualification { get; set; } = 0;
        public string disable_code { get; set; } = string.Empty;
        public int clock_station { get; set; } = 0;
        public string e_status { get; set; } = string.Empty;
        public string tel_extension { get; set; } = string.Empty;
        public string maiden_name { get; set; } = string.Empty;
        public int no_dep_ma_spouse { get; set; } = 0;
        public string bus_tel { get; set; } = string.Empty;
        public string acc_holder { get; set; } = string.Empty;
        /// <summary>
        /// directive1 and directive2 sit beside the earlier directive property as three separate
        /// strings. Nothing in the class links them or orders them.
        /// </summary>
        public string directive1 { get; set; } = string.Empty;
        public string directive2 { get; set; } = string.Empty;
        public string pp_issue { get; set; } = string.Empty;
        public int acc_relation { get; set; } = 0;

        /// <summary>
        /// Columns gives each property's database column name as a compile-time constant, so other
        /// code can write Paypmfaf.Columns.surname instead of typing the quoted name by hand.
        /// </summary>
        internal static class Columns
        {
            /// <summary>
            /// Each value includes the surrounding double quotes, which makes it a quoted
            /// identifier in standard SQL. Without the quotes, a name like action-code would be
            /// read as action minus code. Because the constants are already quoted, wrapping them
            /// in quotes again would produce doubled quotes.
            /// </summary>
            public const string action_code = "\"action-code\"";
            public const string addr1 = "\"addr1\"";
            public const string addr2 = "\"addr2\"";
            public const string addr3 = "\"addr3\"";
            public const string appoint_date = "\"appoint-date\"";
            public const string appraisal_date = "\"appraisal-date\"";
            public const string bank_acc = "\"bank-acc\"";
            public const string bank_code = "\"bank-code\"";
            public const string birth_date = "\"birth-date\"";
            public const string bonus_date = "\"bonus-date\"";
            public const string contact = "\"contact\"";
            public const string cost_centre = "\"cost-centre\"";
            public const string dept = "\"dept\"";
            public const string echange = "\"echange\"";
            public const string em_bread = "\"em-bread\"";
            public const string em_bus = "\"em-bus\"";
            public const string em_cr_acc_fsick = "\"em-cr-acc-fsick\"";
            public const string em_cr_acc_hsick = "\"em-cr-acc-hsick\"";
            public const string em_cr_bonus = "\"em-cr-bonus\"";
            public const string em_cr_fsick = "\"em-cr-fsick\"";
            public const string em_cr_hsick = "\"em-cr-hsick\"";
            public const string em_cr_yr = "\"em-cr-yr\"";
            public const string em_dat_chg = "\"em-dat-chg\"";
            public const string em_dat_cr = "\"em-dat-cr\"";
            public const string em_dat_cr_sick = "\"em-dat-cr-sick\"";
            public const string em_gra_out = "\"em-gra-out\"";
            public const string em_half_not = "\"em-half-not\"";
            public const string em_id_chg = "\"em-id-chg\"";
            public const string em_mun_hou = "\"em-mun-hou\"";
            public const string em_nw_id = "\"em-nw-id\"";
            public const string em_occ_out = "\"em-occ-out\"";
            public const string em_passport = "\"em-passport\"";
            public const string em_proj_sal = "\"em-proj-sal\"";
            public const string em_reason = "\"em-reason\"";
            public const string em_service = "\"em-service\"";
            public const string em_tem_tar = "\"em-tem-tar\"";
            public const string emp_code = "\"emp-code\"";
            public const string etype = "\"etype\"";
            public const string first_names = "\"first-names\"";
            public const string grad_nr = "\"grad-nr\"";
            public const string grade = "\"grade\"";
            public const string id_no = "\"id-no\"";
            public const string incr_date = "\"incr-date\"";
            public const string inits = "\"inits\"";
            public const string leave_date = "\"leave-date\"";
            public const string leave_ind = "\"leave-ind\"";
            public const string long_serv = "\"long-serv\"";
            public const string lv_grp = "\"lv-grp\"";
            public const string maid_no = "\"maid-no\"";
            public const string mstatus = "\"mstatus\"";
            public const string mtable = "\"mtable\"";
            public const string no_dep_maid = "\"no-dep-maid\"";
            public const string no_dep_tax = "\"no-dep-tax\"";
            public const string notch = "\"notch\"";
            public const string sub_occup = "\"sub-occup\"";
            public const string occupation = "\"occupation\"";
            public const string on_leave = "\"on-leave\"";
            public const string pay_freq = "\"pay-freq\"";
            public const string pay_method = "\"pay-method\"";
            public const string pay_pt = "\"pay-pt\"";
            public const string pcode = "\"pcode\"";
            public const string pd_on_leave = "\"pd-on-leave\"";
            public const string pds_worked = "\"pds-worked\"";
            public const string pens_no = "\"pens-no\"";
            public const string race = "\"race\"";
            public const string sal_notch = "\"sal-notch\"";
            public const string sal_scale = "\"sal-scale\"";
            public const string sex = "\"sex\"";
            public const string site_flag = "\"site-flag\"";
            public const string spouse = "\"spouse\"";
            public const string start_date = "\"start-date\"";
            public const string start_pd = "\"start-pd\"";
            public const string std_hrs_per = "\"std-hrs-per\"";
            public const string surname = "\"surname\"";
            public const string tax_amt = "\"tax-amt\"";
            public const string tax_amt_xtra = "\"tax-amt-xtra\"";
            public const string tax_method = "\"tax-method\"";
            public const string tax_mth_xtra = "\"tax-mth-xtra\"";
            public const string tax_no = "\"tax-no\"";
            public const string em_snap_flag = "\"em-snap-flag\"";
            public const string em_prog_name = "\"em-prog-name\"";
            public const string em_dat_cr_bonus = "\"em-dat-cr-bonus\"";
            public const string em_supervisor = "\"em-supervisor\"";
            public const string em_trainer = "\"em-trainer\"";
            public const string irp_flag = "\"irp-flag\"";
            /// <summary>
            /// em_time_chg comes before em_recid here, the reverse of the property order. Order
            /// inside Columns has no effect because each constant is reached by name.
            /// </summary>
            public const string em_time_chg = "\"em-time-chg\"";
            public const string em_recid = "\"em-recid\"";
            public const string em_title = "\"em-title\"";
            public const string em_lang = "\"em-lang\"";
            public const string marry_date = "\"marry-date\"";
            public const string spouse_ins = "\"spouse-ins\"";
            public const string group_ins = "\"group-ins\"";
            public const string union_mem = "\"union-mem\"";
            public const string bonus_lump_tax = "\"bonus-lump-tax\"";
            public const string grp_ins_ref = "\"grp-ins-ref\"";
            public const string paycalc_ind = "\"paycalc-ind\"";
            public const string spouse_bdate = "\"spouse-bdate\"";
            public const string sex2 = "\"sex2\"";
            public const string pens_code = "\"pens-code\"";
            public const string pens_cd_co = "\"pens-cd-co\"";
            public const string gen_incr = "\"gen-incr\"";
            public const string leave_days = "\"leave-days\"";
            public const string new_start_date = "\"new-start-date\"";
            public const string incr_allow = "\"incr-allow\"";
            public const string pay_hpay_mth = "\"pay-hpay-mth\"";
            public const string acc_type = "\"acc-type\"";
            public const string h_bank_acc = "\"h-bank-acc\"";
            public const string h_acc_type = "\"h-acc-type\"";
            public const string directive = "\"directive\"";
            public const string email = "\"email\"";
            public const string name_friendly = "\"name-friendly\"";
            public const string cell = "\"cell\"";
            public const string no_dep_ma_c = "\"no-dep-ma-c\"";
            public const string fax = "\"fax\"";
            public const string h_bank_code = "\"h-bank-code\"";
            public const string ma_savings = "\"ma-savings\"";
            public const string ma_sav_type = "\"ma-sav-type\"";
            public const string non_sub_adeps = "\"non-sub-adeps\"";
            public const string non_sub_cdeps = "\"non-sub-cdeps\"";
            public const string po_sys = "\"po-sys\"";
            public const string old_emp_code = "\"old-emp-code\"";
            public const string old_grad_nr = "\"old-grad-nr\"";
            public const string tel = "\"tel\"";
            public const string contract_end_date = "\"contract-end-date\"";
            public const string leave_e_type = "\"leave-e-type\"";
            public const string qualify_date = "\"qualify-date\"";
            public const string tel_claim_cat = "\"tel-claim-cat\"";
            public const string qualification = "\"qualification\"";
            public const string disable_code = "\"disable-code\"";
            public const string clock_station = "\"clock-station\"";
            public const string e_status = "\"e-status\"";
            public const string tel_extension = "\"tel-extension\"";
            public const string maiden_name = "\"maiden-name\"";
            public const string no_dep_ma_spouse = "\"no-dep-ma-spouse\"";
            public const string bus_tel = "\"bus-tel\"";
            public const string acc_holder = "\"acc-holder\"";
            public const string directive1 = "\"directive1\"";
            public const string directive2 = "\"directive2\"";
            public const string pp_issue = "\"pp-issue\"";
            /// <summary>
            /// acc_relation is the last constant and matches the last property. Adding a column
            /// needs both a property above and a constant here, spelled with hyphens and
            /// surrounding double quotes.
            /// </summary>
            public const string acc_relation = "\"acc-relation\"";
        }
    }
}
