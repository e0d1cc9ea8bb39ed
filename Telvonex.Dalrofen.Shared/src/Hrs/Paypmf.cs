using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Paypmf entity - maps to PUB.paypmf table
/// Described as "Employee Master File" – the single table that holds every
/// person (member / employee) who may be paid by this payroll system.
/// </summary>
[TableMetadata("PUB.paypmf", "hrs", Description = "Employee Master File")]
internal class Paypmf
{
    // ── Key ──────────────────────────────────────────────────────────────────
    /// <summary>Employee number – integer key</summary>
    public int emp_code { get; set; }

    /// <summary>Department</summary>
    public int dept { get; set; }

    // ── Biodata ───────────────────────────────────────────────────────────────
    /// <summary>Surname / last name</summary>
    public string surname { get; set; } = string.Empty;

    /// <summary>Full surname or all initials of forenames</summary>
    public string inits { get; set; } = string.Empty;

    /// <summary>All forenames</summary>
    public string first_names { get; set; } = string.Empty;

    /// <summary>Street address line 1</summary>
    public string addr1 { get; set; } = string.Empty;

    /// <summary>Street address line 2</summary>
    public string addr2 { get; set; } = string.Empty;

    /// <summary>Town / city</summary>
    public string addr3 { get; set; } = string.Empty;

    /// <summary>Postal code</summary>
    public string pcode { get; set; } = string.Empty;

    /// <summary>Home telephone number</summary>
    public string tel { get; set; } = string.Empty;

    /// <summary>Pay frequency</summary>
    public string pay_freq { get; set; } = string.Empty;

    /// <summary>Pay method</summary>
    public string pay_method { get; set; } = string.Empty;

    /// <summary>Occupation / sub-occupation code</summary>
    public string sub_occup { get; set; } = string.Empty;

    /// <summary>Date of birth</summary>
    public DateTime birth_date { get; set; } = DateTime.MinValue;

    /// <summary>ID number</summary>
    public string id_no { get; set; } = string.Empty;

    /// <summary>Primary pay account – bank reference number</summary>
    public int bank_code { get; set; }

    /// <summary>Primary pay account – account number</summary>
    public string bank_acc { get; set; } = string.Empty;

    /// <summary>Employee income tax reference number</summary>
    public string tax_no { get; set; } = string.Empty;

    /// <summary>Income tax: normal tax table method / tax formula</summary>
    public string tax_method { get; set; } = string.Empty;

    /// <summary>Extraordinary tax table method</summary>
    public string tax_mth_xtra { get; set; } = string.Empty;

    /// <summary>Normal tax amount</summary>
    public decimal tax_amt { get; set; }

    /// <summary>Extraordinary tax amount</summary>
    public decimal tax_amt_xtra { get; set; }

    /// <summary>Normal tax: number of dependants</summary>
    public int no_dep_tax { get; set; }

    /// <summary>Number of medical aid dependants</summary>
    public int no_dep_maid { get; set; }

    /// <summary>Race</summary>
    public string race { get; set; } = string.Empty;

    /// <summary>Gender</summary>
    public string sex { get; set; } = string.Empty;

    /// <summary>Marital status</summary>
    public string mstatus { get; set; } = string.Empty;

    /// <summary>Surname and initials of spouse</summary>
    public string spouse { get; set; } = string.Empty;

    /// <summary>Name of person to contact in case of emergency</summary>
    public string contact { get; set; } = string.Empty;

    /// <summary>Number of medical aid society</summary>
    public string maid_no { get; set; } = string.Empty;

    /// <summary>Number of pension and provident fund</summary>
    public string pens_no { get; set; } = string.Empty;

    /// <summary>Cost centre / profit centre</summary>
    public decimal cost_centre { get; set; }

    /// <summary>Date started with company</summary>
    public DateTime start_date { get; set; } = DateTime.MinValue;

    /// <summary>Date of resignation</summary>
    public DateTime leave_date { get; set; } = DateTime.MinValue;

    /// <summary>Leave group code</summary>
    public string lv_grp { get; set; } = string.Empty;

    /// <summary>Standard hours per period</summary>
    public decimal std_hrs_per { get; set; }

    /// <summary>Leave indicator</summary>
    public int leave_ind { get; set; }

    /// <summary>Pay-point code</summary>
    public int pay_pt { get; set; }

    /// <summary>Whether employee is on leave</summary>
    public string on_leave { get; set; } = string.Empty;

    /// <summary>Paid days on leave</summary>
    public int pd_on_leave { get; set; }

    /// <summary>Paid days at start</summary>
    public int start_pd { get; set; }

    /// <summary>Employee action code</summary>
    public string action_code { get; set; } = string.Empty;

    /// <summary>Salary grade</summary>
    public int grade { get; set; }

    /// <summary>Date of last salary scale increment</summary>
    public DateTime incr_date { get; set; } = DateTime.MinValue;

    /// <summary>Salary scale code</summary>
    public string sal_scale { get; set; } = string.Empty;

    /// <summary>Salary notch number</summary>
    public int sal_notch { get; set; }

    /// <summary>Employee qualifies for long-service pay</summary>
    public bool long_serv { get; set; }

    /// <summary>Date of last bonus pay</summary>
    public DateTime bonus_date { get; set; } = DateTime.MinValue;

    /// <summary>Total paid days worked</summary>
    public int pds_worked { get; set; }

    /// <summary>Site flag</summary>
    public bool site_flag { get; set; }

    /// <summary>Employee type</summary>
    public string etype { get; set; } = string.Empty;

    /// <summary>Grade number</summary>
    public string grad_nr { get; set; } = string.Empty;

    /// <summary>Accumulated days fully paid sick leave</summary>
    public int em_cr_acc_fsick { get; set; }

    /// <summary>Accumulated days half paid sick leave</summary>
    public int em_cr_acc_hsick { get; set; }

    /// <summary>Number of bonus credits awarded at em-dat-cr-bonus date</summary>
    public decimal em_cr_bonus { get; set; }

    /// <summary>Number of fully-paid sick leave credits awarded at em-dat-cr-sick</summary>
    public int em_cr_fsick { get; set; }

    /// <summary>Number of half-paid sick leave credits awarded at em-dat-cr-sick</summary>
    public int em_cr_hsick { get; set; }

    /// <summary>Days of leave credited per year</summary>
    public decimal em_cr_yr { get; set; }

    /// <summary>Date credits were awarded</summary>
    public DateTime em_dat_cr { get; set; } = DateTime.MinValue;

    /// <summary>Change type</summary>
    public string echange { get; set; } = string.Empty;

    /// <summary>
    /// Maps to column em-bread. It has no description, so its meaning is set only by the code that
    /// reads it. As a bool it defaults to false, which an insert would store unless it is set.
    /// </summary>
    public bool em_bread { get; set; }

    /// <summary>
    /// Maps to column em-bus. Undescribed bool; a new instance holds false.
    /// </summary>
    public bool em_bus { get; set; }

    /// <summary>Date of last manual change to employee details</summary>
    public DateTime em_dat_chg { get; set; } = DateTime.MinValue;

    /// <summary>Actual grade if grade is outside range</summary>
    public string em_gra_out { get; set; } = string.Empty;

    /// <summary>
    /// Maps to column em-half-not. Undescribed bool; a new instance holds false.
    /// </summary>
    public bool em_half_not { get; set; }

    /// <summary>ID number was manually changed</summary>
    public string em_id_chg { get; set; } = string.Empty;

    /// <summary>
    /// Maps to column em-mun-hou. Undescribed bool; a new instance holds false.
    /// </summary>
    public bool em_mun_hou { get; set; }

    /// <summary>New ID number</summary>
    public string em_nw_id { get; set; } = string.Empty;

    /// <summary>Occupation if outside range</summary>
    public string em_occ_out { get; set; } = string.Empty;

    /// <summary>Passport number</summary>
    public string em_passport { get; set; } = string.Empty;

    /// <summary>Reason for leaving</summary>
    public string em_reason { get; set; } = string.Empty;

    /// <summary>Area or service where employee works</summary>
    public string em_service { get; set; } = string.Empty;

    /// <summary>Table reference</summary>
    public string mtable { get; set; } = string.Empty;

    /// <summary>Employee occupation code</summary>
    public string occupation { get; set; } = string.Empty;

    /// <summary>Date of the previous performance appraisal</summary>
    public DateTime appraisal_date { get; set; } = DateTime.MinValue;

    /// <summary>Appointment date</summary>
    public DateTime appoint_date { get; set; } = DateTime.MinValue;

    /// <summary>Date sick leave credits were awarded</summary>
    public DateTime em_dat_cr_sick { get; set; } = DateTime.MinValue;

    /// <summary>Date bonus credits were awarded</summary>
    public DateTime em_dat_cr_bonus { get; set; } = DateTime.MinValue;

    /// <summary>Mr./Mrs./Miss etc.</summary>
    public string em_title { get; set; } = string.Empty;

    /// <summary>Main language</summary>
    public string em_lang { get; set; } = string.Empty;

    /// <summary>Date of marriage</summary>
    public DateTime marry_date { get; set; } = DateTime.MinValue;

    /// <summary>Spouse cover in group life policy</summary>
    public bool spouse_ins { get; set; }

    /// <summary>Group life cover in force</summary>
    public bool group_ins { get; set; }

    /// <summary>Union member</summary>
    public bool union_mem { get; set; }

    /// <summary>
    /// Maps to column bonus-lump-tax. Undescribed bool; a new instance holds false.
    /// </summary>
    public bool bonus_lump_tax { get; set; }

    /// <summary>Employee is a supervisor</summary>
    public bool em_supervisor { get; set; }

    /// <summary>Employee is a trainer</summary>
    public bool em_trainer { get; set; }

    /// <summary>IRP flag</summary>
    public bool irp_flag { get; set; }

    /// <summary>Can calculate payslips</summary>
    public bool paycalc_ind { get; set; }

    /// <summary>Annual remuneration</summary>
    public decimal em_proj_sal { get; set; }

    /// <summary>Temporary tariff</summary>
    public decimal em_tem_tar { get; set; }

    /// <summary>Current notch number on salary scale (legacy)</summary>
    public decimal notch { get; set; }

    /// <summary>Group insurance reference</summary>
    public string grp_ins_ref { get; set; } = string.Empty;

    /// <summary>Spouse date of birth</summary>
    public DateTime spouse_bdate { get; set; } = DateTime.MinValue;

    /// <summary>Sex of spouse</summary>
    public string sex2 { get; set; } = string.Empty;

    /// <summary>Pension/Provident fund code</summary>
    public int pens_code { get; set; }

    /// <summary>Pension code company indicator</summary>
    public int pens_cd_co { get; set; }

    /// <summary>Number of leave days</summary>
    public decimal leave_days { get; set; }

    /// <summary>Date last general salary increment was granted</summary>
    public DateTime gen_incr { get; set; } = DateTime.MinValue;

    /// <summary>New start date</summary>
    public DateTime new_start_date { get; set; } = DateTime.MinValue;

    /// <summary>Allow automatic increments</summary>
    public bool incr_allow { get; set; }

    /// <summary>Pay method</summary>
    public string pay_hpay_mth { get; set; } = string.Empty;

    /// <summary>Account type</summary>
    public string acc_type { get; set; } = string.Empty;

    /// <summary>Secondary account – account number</summary>
    public string h_bank_acc { get; set; } = string.Empty;

    /// <summary>Secondary account – bank reference</summary>
    public int h_bank_code { get; set; }

    /// <summary>Secondary account – account type</summary>
    public string h_acc_type { get; set; } = string.Empty;

    /// <summary>Directive</summary>
    public string directive { get; set; } = string.Empty;

    /// <summary>Email address</summary>
    public string email { get; set; } = string.Empty;

    /// <summary>Friendly name of employee</summary>
    public string name_friendly { get; set; } = string.Empty;

    /// <summary>Cellular phone number</summary>
    public string cell { get; set; } = string.Empty;

    /// <summary>Number of medical aid dependants (children)</summary>
    public int no_dep_ma_c { get; set; }

    /// <summary>Fax</summary>
    public string fax { get; set; } = string.Empty;

    /// <summary>
    /// Maps to column po-sys. It has no description. It starts as an empty string rather than null,
    /// like the other text fields.
    /// </summary>
    public string po_sys { get; set; } = string.Empty;

    /// <summary>Medical aid savings amount</summary>
    public decimal ma_savings { get; set; }

    /// <summary>Medical aid savings type</summary>
    public string ma_sav_type { get; set; } = string.Empty;

    /// <summary>Non-subscribing adult dependants</summary>
    public int non_sub_adeps { get; set; }

    /// <summary>Non-subscribing child dependants</summary>
    public int non_sub_cdeps { get; set; }

    /// <summary>Previous employee number</summary>
    public string old_emp_code { get; set; } = string.Empty;

    /// <summary>Previous grade number</summary>
    public string old_grad_nr { get; set; } = string.Empty;

    /// <summary>Employee disability</summary>
    public string disable_code { get; set; } = string.Empty;

    /// <summary>Contract end date</summary>
    public DateTime contract_end_date { get; set; } = DateTime.MinValue;

    /// <summary>Leave employee type</summary>
    public string leave_e_type { get; set; } = string.Empty;

    /// <summary>Start date of medical scheme</summary>
    public DateTime med_st_date { get; set; } = DateTime.MinValue;

    /// <summary>Qualification code</summary>
    public int qualification { get; set; }

    /// <summary>Clocking station</summary>
    public int clock_station { get; set; }

    /// <summary>Date on which employee qualifies</summary>
    public DateTime qualify_date { get; set; } = DateTime.MinValue;

    /// <summary>Telephone claim category</summary>
    public string tel_claim_cat { get; set; } = string.Empty;

    /// <summary>Voucher category</summary>
    public string voucher_cat { get; set; } = string.Empty;

    /// <summary>
    /// Maps to column e-status. It has no description. It starts as an empty string, so "not set"
    /// and "set to empty" cannot be told apart here.
    /// </summary>
    public string e_status { get; set; } = string.Empty;

    /// <summary>Telephone extension</summary>
    public string tel_extension { get; set; } = string.Empty;

    /// <summary>Maiden name</summary>
    public string maiden_name { get; set; } = string.Empty;

    /// <summary>Number of medical aid dependants (spouse)</summary>
    public int no_dep_ma_spouse { get; set; }

    /// <summary>Business telephone number</summary>
    public string bus_tel { get; set; } = string.Empty;

    /// <summary>Account holder's name if account is not in employee's name</summary>
    public string acc_holder { get; set; } = string.Empty;

    /// <summary>Relationship of account holder to employee</summary>
    public int acc_relation { get; set; }

    /// <summary>Second directive line</summary>
    public string directive1 { get; set; } = string.Empty;

    /// <summary>Third directive line</summary>
    public string directive2 { get; set; } = string.Empty;

    /// <summary>Passport issue</summary>
    public string pp_issue { get; set; } = string.Empty;

    /// <summary>Postal address line 1</summary>
    public string po_addr1 { get; set; } = string.Empty;

    /// <summary>Postal address line 2</summary>
    public string po_addr2 { get; set; } = string.Empty;

    /// <summary>Postal address town</summary>
    public string po_addr3 { get; set; } = string.Empty;

    /// <summary>Postal address code</summary>
    public string po_code { get; set; } = string.Empty;

    /// <summary>Unit number</summary>
    public string unit_no { get; set; } = string.Empty;

    /// <summary>Complex</summary>
    public string complex { get; set; } = string.Empty;

    /// <summary>Street number</summary>
    public string street_no { get; set; } = string.Empty;

    /// <summary>PIN number</summary>
    public string pin_number { get; set; } = string.Empty;

    /// <summary>Quoted SQL column names</summary>
    internal static class Columns
    {
        /// <summary>
        /// Each constant is a verbatim string in which the doubled quote stands for one literal
        /// double-quote character. So `emp_code` holds the eight characters "emp-code", quotes
        /// included, not the bare name emp-code. The quotes are needed because the column names
        /// contain hyphens. Unquoted, SQL would read a hyphen as a minus sign and parse emp-code as
        /// emp minus code. Concatenate these values into query text as they are; adding quotes
        /// again yields invalid identifiers like ""emp-code"".
        /// </summary>
        public const string emp_code = @"""emp-code""";
        /// <summary>
        /// The names dept, surname, addr1 and so on need no quoting on their own. They are still
        /// quoted so every entry can be used the same way. Quoted identifiers are case-sensitive in
        /// SQL, so the text inside the quotes must match the stored column name exactly.
        /// </summary>
        public const string dept = @"""dept""";
        public const string surname = @"""surname""";
        public const string inits = @"""inits""";
        /// <summary>
        /// The rule between property and column name is this: each underscore in the C# name is a
        /// hyphen in the column name, with no other change. For example, first_names maps to
        /// first-names. Keep that rule when adding a column, because the constant's name is how
        /// callers find the column for a property.
        /// </summary>
        public const string first_names = @"""first-names""";
        public const string addr1 = @"""addr1""";
        public const string addr2 = @"""addr2""";
        public const string addr3 = @"""addr3""";
        public const string pcode = @"""pcode""";
        /// <summary>
        /// The entries here do not follow the property declaration order. For example, tax_amt
        /// comes before tax_mth_xtra here but after it above, and tel appears near the end. Look up
        /// a column by name; never by position, and never by pairing it with the nth property.
        /// </summary>
        public const string pay_freq = @"""pay-freq""";
        public const string pay_method = @"""pay-method""";
        public const string sub_occup = @"""sub-occup""";
        /// <summary>
        /// Date columns map to DateTime properties that default to DateTime.MinValue, not null.
        /// Code that writes a row therefore sends MinValue for any date that was never set, unless
        /// it checks for that value first.
        /// </summary>
        public const string birth_date = @"""birth-date""";
        public const string id_no = @"""id-no""";
        /// <summary>
        /// bank-code is an int property, while bank-acc is a string. Account numbers kept as text
        /// keep their leading zeros.
        /// </summary>
        public const string bank_code = @"""bank-code""";
        public const string bank_acc = @"""bank-acc""";
        public const string tax_no = @"""tax-no""";
        public const string tax_method = @"""tax-method""";
        public const string tax_amt = @"""tax-amt""";
        public const string tax_mth_xtra = @"""tax-mth-xtra""";
        public const string tax_amt_xtra = @"""tax-amt-xtra""";
        public const string race = @"""race""";
        public const string sex = @"""sex""";
        public const string no_dep_tax = @"""no-dep-tax""";
        public const string no_dep_maid = @"""no-dep-maid""";
        public const string mstatus = @"""mstatus""";
        public const string spouse = @"""spouse""";
        public const string contact = @"""contact""";
        public const string maid_no = @"""maid-no""";
        public const string pens_no = @"""pens-no""";
        /// <summary>
        /// cost-centre maps to a decimal property, not a string code. Comparisons against it are
        /// numeric.
        /// </summary>
        public const string cost_centre = @"""cost-centre""";
        public const string start_date = @"""start-date""";
        public const string leave_date = @"""leave-date""";
        public const string lv_grp = @"""lv-grp""";
        public const string std_hrs_per = @"""std-hrs-per""";
        public const string leave_ind = @"""leave-ind""";
        public const string pay_pt = @"""pay-pt""";
        public const string on_leave = @"""on-leave""";
        public const string pd_on_leave = @"""pd-on-leave""";
        public const string start_pd = @"""start-pd""";
        public const string action_code = @"""action-code""";
        public const string grade = @"""grade""";
        public const string incr_date = @"""incr-date""";
        public const string sal_scale = @"""sal-scale""";
        /// <summary>
        /// sal-notch is an int, while notch further down is a decimal. They are separate columns
        /// and both are kept on the record.
        /// </summary>
        public const string sal_notch = @"""sal-notch""";
        public const string long_serv = @"""long-serv""";
        public const string bonus_date = @"""bonus-date""";
        public const string pds_worked = @"""pds-worked""";
        public const string site_flag = @"""site-flag""";
        public const string etype = @"""etype""";
        public const string grad_nr = @"""grad-nr""";
        public const string em_cr_acc_fsick = @"""em-cr-acc-fsick""";
        public const string em_cr_acc_hsick = @"""em-cr-acc-hsick""";
        public const string em_cr_bonus = @"""em-cr-bonus""";
        public const string em_cr_fsick = @"""em-cr-fsick""";
        public const string em_cr_hsick = @"""em-cr-hsick""";
        public const string em_cr_yr = @"""em-cr-yr""";
        public const string em_dat_cr = @"""em-dat-cr""";
        public const string echange = @"""echange""";
        /// <summary>
        /// em-bread, em-bus, em-half-not and em-mun-hou map to bool properties that have no
        /// description on the entity.
        /// </summary>
        public const string em_bread = @"""em-bread""";
        public const string em_bus = @"""em-bus""";
        public const string em_dat_chg = @"""em-dat-chg""";
        public const string em_gra_out = @"""em-gra-out""";
        public const string em_half_not = @"""em-half-not""";
        public const string em_id_chg = @"""em-id-chg""";
        public const string em_mun_hou = @"""em-mun-hou""";
        public const string em_nw_id = @"""em-nw-id""";
        public const string em_occ_out = @"""em-occ-out""";
        public const string em_passport = @"""em-passport""";
        public const string em_proj_sal = @"""em-proj-sal""";
        public const string em_reason = @"""em-reason""";
        public const string em_service = @"""em-service""";
        public const string em_tem_tar = @"""em-tem-tar""";
        public const string mtable = @"""mtable""";
        public const string notch = @"""notch""";
        public const string occupation = @"""occupation""";
        public const string appraisal_date = @"""appraisal-date""";
        public const string appoint_date = @"""appoint-date""";
        public const string em_dat_cr_sick = @"""em-dat-cr-sick""";
        public const string em_dat_cr_bonus = @"""em-dat-cr-bonus""";
        public const string em_supervisor = @"""em-supervisor""";
        public const string em_trainer = @"""em-trainer""";
        public const string irp_flag = @"""irp-flag""";
        public const string paycalc_ind = @"""paycalc-ind""";
        public const string em_title = @"""em-title""";
        public const string em_lang = @"""em-lang""";
        public const string marry_date = @"""marry-date""";
        public const string spouse_ins = @"""spouse-ins""";
        public const string group_ins = @"""group-ins""";
        public const string union_mem = @"""union-mem""";
        /// <summary>
        /// bonus-lump-tax maps to a bool property that has no description on the entity.
        /// </summary>
        public const string bonus_lump_tax = @"""bonus-lump-tax""";
        public const string grp_ins_ref = @"""grp-ins-ref""";
        public const string spouse_bdate = @"""spouse-bdate""";
        public const string sex2 = @"""sex2""";
        public const string pens_code = @"""pens-code""";
        public const string pens_cd_co = @"""pens-cd-co""";
        public const string gen_incr = @"""gen-incr""";
        public const string leave_days = @"""leave-days""";
        public const string new_start_date = @"""new-start-date""";
        public const string incr_allow = @"""incr-allow""";
        public const string pay_hpay_mth = @"""pay-hpay-mth""";
        public const string acc_type = @"""acc-type""";
        public const string h_bank_acc = @"""h-bank-acc""";
        public const string h_bank_code = @"""h-bank-code""";
        public const string h_acc_type = @"""h-acc-type""";
        public const string directive = @"""directive""";
        public const string email = @"""email""";
        public const string name_friendly = @"""name-friendly""";
        public const string cell = @"""cell""";
        public const string no_dep_ma_c = @"""no-dep-ma-c""";
        public const string fax = @"""fax""";
        /// <summary>
        /// po-sys maps to a string property that has no description on the entity. It is listed
        /// among the contact columns, but nothing here defines its content.
        /// </summary>
        public const string po_sys = @"""po-sys""";
        public const string ma_savings = @"""ma-savings""";
        public const string ma_sav_type = @"""ma-sav-type""";
        public const string non_sub_adeps = @"""non-sub-adeps""";
        public const string non_sub_cdeps = @"""non-sub-cdeps""";
        /// <summary>
        /// old-emp-code is a string, while emp-code is an int. Values copied between the two must
        /// be converted, and a non-numeric old code cannot become an emp-code.
        /// </summary>
        public const string old_emp_code = @"""old-emp-code""";
        public const string old_grad_nr = @"""old-grad-nr""";
        public const string disable_code = @"""disable-code""";
        /// <summary>
        /// tel sits here, out of step with its property, which is declared beside pcode. Its place
        /// in this list has no meaning.
        /// </summary>
        public const string tel = @"""tel""";
        public const string contract_end_date = @"""contract-end-date""";
        public const string leave_e_type = @"""leave-e-type""";
        public const string med_st_date = @"""med-st-date""";
        public const string qualify_date = @"""qualify-date""";
        public const string tel_claim_cat = @"""tel-claim-cat""";
        public const string voucher_cat = @"""voucher-cat""";
        public const string qualification = @"""qualification""";
        public const string clock_station = @"""clock-station""";
        /// <summary>
        /// e-status maps to a string property that has no description on the entity.
        /// </summary>
        public const string e_status = @"""e-status""";
        public const string tel_extension = @"""tel-extension""";
        public const string maiden_name = @"""maiden-name""";
        public const string no_dep_ma_spouse = @"""no-dep-ma-spouse""";
        public const string bus_tel = @"""bus-tel""";
        public const string acc_holder = @"""acc-holder""";
        public const string acc_relation = @"""acc-relation""";
        public const string directive1 = @"""directive1""";
        public const string directive2 = @"""directive2""";
        public const string pp_issue = @"""pp-issue""";
        public const string po_addr1 = @"""po-addr1""";
        public const string po_addr2 = @"""po-addr2""";
        public const string po_addr3 = @"""po-addr3""";
        public const string po_code = @"""po-code""";
        public const string unit_no = @"""unit-no""";
        public const string complex = @"""complex""";
        public const string street_no = @"""street-no""";
        /// <summary>
        /// This is the last column. Every property of the entity has exactly one constant in this
        /// class. When a property is added or removed above, add or remove its constant here too,
        /// or queries built from this list and the mapped object will disagree.
        /// </summary>
        public const string pin_number = @"""pin-number""";
    }
}
