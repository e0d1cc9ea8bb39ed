/*
 * Maps a row of PUB.payehist in the hrs group onto one wide mutable object whose properties stand
 * for the columns, with underscores where the column names have hyphens. Every property starts at
 * a non-null default: empty strings, false, zero, or DateTime.MinValue for dates. Code reading an
 * unset date therefore has to compare it with DateTime.MinValue, not test for null. The nested
 * Columns class gives each property's quoted column name under the same identifier, so a column's
 * exact spelling comes from one place.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Employee History File
/// </summary>
[TableMetadata("PUB.payehist", "hrs", Description = "Employee History File")]
internal class Payehist
{
    #region Public Properties

    /// <summary>
    /// action-code
    /// </summary>
    public string action_code { get; set; } = string.Empty;

    /// <summary>
    /// bank-code
    /// </summary>
    public int bank_code { get; set; } = 0;

    /// <summary>
    /// addr1
    /// </summary>
    public string addr1 { get; set; } = string.Empty;

    /// <summary>
    /// addr2
    /// </summary>
    public string addr2 { get; set; } = string.Empty;

    /// <summary>
    /// addr3
    /// </summary>
    public string addr3 { get; set; } = string.Empty;

    /// <summary>
    /// appraisal-date
    /// </summary>
    public DateTime appraisal_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// bank-acc
    /// </summary>
    public string bank_acc { get; set; } = string.Empty;

    /// <summary>
    /// birth-date
    /// </summary>
    public DateTime birth_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// bonus-date
    /// </summary>
    public DateTime bonus_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// contact
    /// </summary>
    public string contact { get; set; } = string.Empty;

    /// <summary>
    /// cost-centre
    /// </summary>
    public decimal cost_centre { get; set; } = 0m;

    /// <summary>
    /// dept
    /// </summary>
    public int dept { get; set; } = 0;

    /// <summary>
    /// echange
    /// </summary>
    public string echange { get; set; } = string.Empty;

    /// <summary>
    /// em-bread
    /// </summary>
    public bool em_bread { get; set; } = false;

    /// <summary>
    /// em-bus
    /// </summary>
    public bool em_bus { get; set; } = false;

    /// <summary>
    /// em-cr-acc-fsick
    /// </summary>
    public int em_cr_acc_fsick { get; set; } = 0;

    /// <summary>
    /// em-cr-acc-hsick
    /// </summary>
    public int em_cr_acc_hsick { get; set; } = 0;

    /// <summary>
    /// em-cr-bonus
    /// </summary>
    public decimal em_cr_bonus { get; set; } = 0m;

    /// <summary>
    /// em-cr-fsick
    /// </summary>
    public int em_cr_fsick { get; set; } = 0;

    /// <summary>
    /// em-cr-hsick
    /// </summary>
    public int em_cr_hsick { get; set; } = 0;

    /// <summary>
    /// em-cr-yr
    /// </summary>
    public decimal em_cr_yr { get; set; } = 0m;

    /// <summary>
    /// em-dat-chg
    /// </summary>
    public DateTime em_dat_chg { get; set; } = DateTime.MinValue;

    /// <summary>
    /// em-dat-cr
    /// </summary>
    public DateTime em_dat_cr { get; set; } = DateTime.MinValue;

    /// <summary>
    /// em-gra-out
    /// </summary>
    public string em_gra_out { get; set; } = string.Empty;

    /// <summary>
    /// em-id-chg
    /// </summary>
    public string em_id_chg { get; set; } = string.Empty;

    /// <summary>
    /// em-half-not
    /// </summary>
    public bool em_half_not { get; set; } = false;

    /// <summary>
    /// em-mun-hou
    /// </summary>
    public bool em_mun_hou { get; set; } = false;

    /// <summary>
    /// em-nw-id
    /// </summary>
    public string em_nw_id { get; set; } = string.Empty;

    /// <summary>
    /// em-occ-out
    /// </summary>
    public string em_occ_out { get; set; } = string.Empty;

    /// <summary>
    /// em-passport
    /// </summary>
    public string em_passport { get; set; } = string.Empty;

    /// <summary>
    /// em-reason
    /// </summary>
    public string em_reason { get; set; } = string.Empty;

    /// <summary>
    /// em-proj-sal
    /// </summary>
    public decimal em_proj_sal { get; set; } = 0m;

    /// <summary>
    /// em-service
    /// </summary>
    public string em_service { get; set; } = string.Empty;

    /// <summary>
    /// em-tem-tar
    /// </summary>
    public decimal em_tem_tar { get; set; } = 0m;

    /// <summary>
    /// emp-code
    /// </summary>
    public int emp_code { get; set; } = 0;

    /// <summary>
    /// etype
    /// </summary>
    public string etype { get; set; } = string.Empty;

    /// <summary>
    /// first-names
    /// </summary>
    public string first_names { get; set; } = string.Empty;

    /// <summary>
    /// grad-nr
    /// </summary>
    public string grad_nr { get; set; } = string.Empty;

    /// <summary>
    /// grade
    /// </summary>
    public int grade { get; set; } = 0;

    /// <summary>
    /// id-no
    /// </summary>
    public string id_no { get; set; } = string.Empty;

    /// <summary>
    /// incr-date
    /// </summary>
    public DateTime incr_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// inits
    /// </summary>
    public string inits { get; set; } = string.Empty;

    /// <summary>
    /// leave-date
    /// </summary>
    public DateTime leave_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// leave-ind
    /// </summary>
    public int leave_ind { get; set; } = 0;

    /// <summary>
    /// long-serv
    /// </summary>
    public bool long_serv { get; set; } = false;

    /// <summary>
    /// lv-grp
    /// </summary>
    public string lv_grp { get; set; } = string.Empty;

    /// <summary>
    /// maid-no
    /// </summary>
    public string maid_no { get; set; } = string.Empty;

    /// <summary>
    /// mstatus
    /// </summary>
    public string mstatus { get; set; } = string.Empty;

    /// <summary>
    /// mtable
    /// </summary>
    public string mtable { get; set; } = string.Empty;

    /// <summary>
    /// no-dep-maid
    /// </summary>
    public int no_dep_maid { get; set; } = 0;

    /// <summary>
    /// no-dep-tax
    /// </summary>
    public int no_dep_tax { get; set; } = 0;

    /// <summary>
    /// notch
    /// </summary>
    public decimal notch { get; set; } = 0m;

    /// <summary>
    /// sub-occup
    /// </summary>
    public string sub_occup { get; set; } = string.Empty;

    /// <summary>
    /// occupation
    /// </summary>
    public string occupation { get; set; } = string.Empty;

    /// <summary>
    /// on-leave
    /// </summary>
    public string on_leave { get; set; } = string.Empty;

    /// <summary>
    /// pay-freq
    /// </summary>
    public string pay_freq { get; set; } = string.Empty;

    /// <summary>
    /// pay-method
    /// </summary>
    public string pay_method { get; set; } = string.Empty;

    /// <summary>
    /// pay-pt
    /// </summary>
    public int pay_pt { get; set; } = 0;

    /// <summary>
    /// pcode
    /// </summary>
    public string pcode { get; set; } = string.Empty;

    /// <summary>
    /// pd-on-leave
    /// </summary>
    public int pd_on_leave { get; set; } = 0;

    /// <summary>
    /// pds-worked
    /// </summary>
    public int pds_worked { get; set; } = 0;

    /// <summary>
    /// pens-no
    /// </summary>
    public string pens_no { get; set; } = string.Empty;

    /// <summary>
    /// race
    /// </summary>
    public string race { get; set; } = string.Empty;

    /// <summary>
    /// sal-notch
    /// </summary>
    public int sal_notch { get; set; } = 0;

    /// <summary>
    /// sal-scale
    /// </summary>
    public string sal_scale { get; set; } = string.Empty;

    /// <summary>
    /// sex
    /// </summary>
    public string sex { get; set; } = string.Empty;

    /// <summary>
    /// site-flag
    /// </summary>
    public bool site_flag { get; set; } = false;

    /// <summary>
    /// spouse
    /// </summary>
    public string spouse { get; set; } = string.Empty;

    /// <summary>
    /// start-date
    /// </summary>
    public DateTime start_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// start-pd
    /// </summary>
    public int start_pd { get; set; } = 0;

    /// <summary>
    /// std-hrs-per
    /// </summary>
    public decimal std_hrs_per { get; set; } = 0m;

    /// <summary>
    /// surname
    /// </summary>
    public string surname { get; set; } = string.Empty;

    /// <summary>
    /// tax-amt
    /// </summary>
    public decimal tax_amt { get; set; } = 0m;

    /// <summary>
    /// tax-amt-xtra
    /// </summary>
    public decimal tax_amt_xtra { get; set; } = 0m;

    /// <summary>
    /// tax-method
    /// </summary>
    public string tax_method { get; set; } = string.Empty;

    /// <summary>
    /// tax-mth-xtra
    /// </summary>
    public string tax_mth_xtra { get; set; } = string.Empty;

    /// <summary>
    /// tax-no
    /// </summary>
    public string tax_no { get; set; } = string.Empty;

    /// <summary>
    /// em-supervisor
    /// </summary>
    public bool em_supervisor { get; set; } = false;

    /// <summary>
    /// em-trainer
    /// </summary>
    public bool em_trainer { get; set; } = false;

    /// <summary>
    /// hi-event-date
    /// </summary>
    public DateTime hi_event_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// hi-comment
    /// </summary>
    public string hi_comment { get; set; } = string.Empty;

    /// <summary>
    /// hi-dat-chg
    /// </summary>
    public DateTime hi_dat_chg { get; set; } = DateTime.MinValue;

    /// <summary>
    /// hi-id-chg
    /// </summary>
    public string hi_id_chg { get; set; } = string.Empty;

    /// <summary>
    /// irp-flag
    /// </summary>
    public bool irp_flag { get; set; } = false;

    /// <summary>
    /// appoint-date
    /// </summary>
    public DateTime appoint_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// em-dat-cr-sick
    /// </summary>
    public DateTime em_dat_cr_sick { get; set; } = DateTime.MinValue;

    /// <summary>
    /// em-dat-cr-bonus
    /// </summary>
    public DateTime em_dat_cr_bonus { get; set; } = DateTime.MinValue;

    /// <summary>
    /// em-title
    /// </summary>
    public string em_title { get; set; } = string.Empty;

    /// <summary>
    /// em-lang
    /// </summary>
    public string em_lang { get; set; } = string.Empty;

    /// <summary>
    /// marry-date
    /// </summary>
    public DateTime marry_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// spouse-ins
    /// </summary>
    public bool spouse_ins { get; set; } = false;

    /// <summary>
    /// group-ins
    /// </summary>
    public bool group_ins { get; set; } = false;

    /// <summary>
    /// grp-ins-ref
    /// </summary>
    public string grp_ins_ref { get; set; } = string.Empty;

    /// <summary>
    /// sex2
    /// </summary>
    public string sex2 { get; set; } = string.Empty;

    /// <summary>
    /// spouse-bdate
    /// </summary>
    public DateTime spouse_bdate { get; set; } = DateTime.MinValue;

    /// <summary>
    /// union-mem
    /// </summary>
    public bool union_mem { get; set; } = false;

    /// <summary>
    /// bonus-lump-tax
    /// </summary>
    public bool bonus_lump_tax { get; set; } = false;

    /// <summary>
    /// pens-code
    /// </summary>
    public int pens_code { get; set; } = 0;

    /// <summary>
    /// pens-cd-co
    /// </summary>
    public int pens_cd_co { get; set; } = 0;

    /// <summary>
    /// paycalc-ind
    /// </summary>
    public bool paycalc_ind { get; set; } = false;

    /// <summary>
    /// leave-days
    /// </summary>
    public decimal leave_days { get; set; } = 0m;

    /// <summary>
    /// gen-incr
    /// </summary>
    public DateTime gen_incr { get; set; } = DateTime.MinValue;

    /// <summary>
    /// new-start-date
    /// </summary>
    public DateTime new_start_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// incr-allow
    /// </summary>
    public bool incr_allow { get; set; } = false;

    /// <summary>
    /// acc-type
    /// </summary>
    public string acc_type { get; set; } = string.Empty;

    /// <summary>
    /// h-bank-acc
    /// </summary>
    public string h_bank_acc { get; set; } = string.Empty;

    /// <summary>
    /// h-bank-code
    /// </summary>
    public int h_bank_code { get; set; } = 0;

    /// <summary>
    /// h-acc-type
    /// </summary>
    public string h_acc_type { get; set; } = string.Empty;

    /// <summary>
    /// directive
    /// </summary>
    public string directive { get; set; } = string.Empty;

    /// <summary>
    /// email
    /// </summary>
    public string email { get; set; } = string.Empty;

    /// <summary>
    /// name-friendly
    /// </summary>
    public string name_friendly { get; set; } = string.Empty;

    /// <summary>
    /// cell
    /// </summary>
    public string cell { get; set; } = string.Empty;

    /// <summary>
    /// no-dep-ma-c
    /// </summary>
    public int no_dep_ma_c { get; set; } = 0;

    /// <summary>
    /// fax
    /// </summary>
    public string fax { get; set; } = string.Empty;

    /// <summary>
    /// ma-savings
    /// </summary>
    public decimal ma_savings { get; set; } = 0m;

    /// <summary>
    /// ma-sav-type
    /// </summary>
    public string ma_sav_type { get; set; } = string.Empty;

    /// <summary>
    /// non-sub-adeps
    /// </summary>
    public int non_sub_adeps { get; set; } = 0;

    /// <summary>
    /// non-sub-cdeps
    /// </summary>
    public int non_sub_cdeps { get; set; } = 0;

    /// <summary>
    /// old-emp-code
    /// </summary>
    public string old_emp_code { get; set; } = string.Empty;

    /// <summary>
    /// old-grad-nr
    /// </summary>
    public string old_grad_nr { get; set; } = string.Empty;

    /// <summary>
    /// qualification
    /// </summary>
    public int qualification { get; set; } = 0;

    /// <summary>
    /// disable-code
    /// </summary>
    public string disable_code { get; set; } = string.Empty;

    /// <summary>
    /// tel
    /// </summary>
    public string tel { get; set; } = string.Empty;

    /// <summary>
    /// contract-end-date
    /// </summary>
    public DateTime contract_end_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// leave-e-type
    /// </summary>
    public string leave_e_type { get; set; } = string.Empty;

    /// <summary>
    /// qualify-date
    /// </summary>
    public DateTime qualify_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// clock-station
    /// </summary>
    public int clock_station { get; set; } = 0;

    /// <summary>
    /// e-status
    /// </summary>
    public string e_status { get; set; } = string.Empty;

    /// <summary>
    /// no-dep-ma-spouse
    /// </summary>
    public int no_dep_ma_spouse { get; set; } = 0;

    /// <summary>
    /// tel-extension
    /// </summary>
    public string tel_extension { get; set; } = string.Empty;

    /// <summary>
    /// maiden-name
    /// </summary>
    public string maiden_name { get; set; } = string.Empty;

    /// <summary>
    /// bus-tel
    /// </summary>
    public string bus_tel { get; set; } = string.Empty;

    /// <summary>
    /// acc-holder
    /// </summary>
    public string acc_holder { get; set; } = string.Empty;

    /// <summary>
    /// directive1
    /// </summary>
    public string directive1 { get; set; } = string.Empty;

    /// <summary>
    /// directive2
    /// </summary>
    public string directive2 { get; set; } = string.Empty;

    /// <summary>
    /// pp-issue
    /// </summary>
    public string pp_issue { get; set; } = string.Empty;

    /// <summary>
    /// acc-relation
    /// </summary>
    public int acc_relation { get; set; } = 0;

    /// <summary>
    /// unit-no
    /// </summary>
    public string unit_no { get; set; } = string.Empty;

    /// <summary>
    /// complex
    /// </summary>
    public string complex { get; set; } = string.Empty;

    /// <summary>
    /// street-no
    /// </summary>
    public string street_no { get; set; } = string.Empty;
    #endregion Public Properties

    #region Column Metadata

    /// <summary>
    /// The constants are not in property order. Here bank-code follows bank-acc, but it is second
    /// among the properties; em-half-not and em-id-chg swap places; em-supervisor, em-trainer and
    /// irp-flag come after the hi- columns; and no-dep-ma-spouse moves behind maiden-name. Look a
    /// constant up by its identifier, not by position. A new column needs both a property and a
    /// constant under the same identifier. Each value wraps the name in double quotes, the standard
    /// SQL delimited-identifier form that a hyphenated name needs.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Backs a string property that defaults to empty; it is first in both the property list
        /// and this list.
        /// </summary>
        public const string action_code = "\"action-code\"";
        public const string addr1 = "\"addr1\"";
        public const string addr2 = "\"addr2\"";
        public const string addr3 = "\"addr3\"";
        public const string appraisal_date = "\"appraisal-date\"";
        public const string bank_acc = "\"bank-acc\"";
        /// <summary>
        /// bank-code backs an int, while bank-acc backs a string, so an unset bank code reads as 0,
        /// not as empty text.
        /// </summary>
        public const string bank_code = "\"bank-code\"";
        /// <summary>
        /// Backs a DateTime defaulting to DateTime.MinValue, so date arithmetic on an unset row
        /// gives meaningless results unless MinValue is checked first.
        /// </summary>
        public const string birth_date = "\"birth-date\"";
        public const string bonus_date = "\"bonus-date\"";
        public const string contact = "\"contact\"";
        /// <summary>
        /// cost-centre backs a decimal, while dept just below backs an int, so one cannot be copied
        /// into the other without conversion.
        /// </summary>
        public const string cost_centre = "\"cost-centre\"";
        public const string dept = "\"dept\"";
        /// <summary>
        /// The constant must match the column name exactly as spelled, echange; changing the
        /// spelling here would name a different column.
        /// </summary>
        public const string echange = "\"echange\"";
        /// <summary>
        /// em-bread and em-bus back bool properties that default to false, so false also stands for
        /// a value never set.
        /// </summary>
        public const string em_bread = "\"em-bread\"";
        public const string em_bus = "\"em-bus\"";
        /// <summary>
        /// The four sick columns (em-cr-acc-fsick, em-cr-acc-hsick, em-cr-fsick, em-cr-hsick) back
        /// ints. em-cr-bonus and em-cr-yr back decimals, so only those two can hold fractions.
        /// </summary>
        public const string em_cr_acc_fsick = "\"em-cr-acc-fsick\"";
        public const string em_cr_acc_hsick = "\"em-cr-acc-hsick\"";
        public const string em_cr_bonus = "\"em-cr-bonus\"";
        public const string em_cr_fsick = "\"em-cr-fsick\"";
        public const string em_cr_hsick = "\"em-cr-hsick\"";
        public const string em_cr_yr = "\"em-cr-yr\"";
        /// <summary>
        /// em-dat-chg and em-dat-cr back DateTime properties, while em-id-chg backs a string.
        /// </summary>
        public const string em_dat_chg = "\"em-dat-chg\"";
        public const string em_dat_cr = "\"em-dat-cr\"";
        public const string em_gra_out = "\"em-gra-out\"";
        /// <summary>
        /// Comes before em-id-chg here, which is the reverse of their order among the properties.
        /// </summary>
        public const string em_half_not = "\"em-half-not\"";
        public const string em_id_chg = "\"em-id-chg\"";
        public const string em_mun_hou = "\"em-mun-hou\"";
        public const string em_nw_id = "\"em-nw-id\"";
        public const string em_occ_out = "\"em-occ-out\"";
        public const string em_passport = "\"em-passport\"";
        /// <summary>
        /// Backs a decimal, as do em-tem-tar and em-cr-yr.
        /// </summary>
        public const string em_proj_sal = "\"em-proj-sal\"";
        public const string em_reason = "\"em-reason\"";
        public const string em_service = "\"em-service\"";
        public const string em_tem_tar = "\"em-tem-tar\"";
        /// <summary>
        /// Backs an int. The same quoted name backs int emp_code properties in Payeft, Payepf,
        /// Payeqf, Payerf and Payfhfx, so values compare across these classes without conversion.
        /// </summary>
        public const string emp_code = "\"emp-code\"";
        public const string etype = "\"etype\"";
        public const string first_names = "\"first-names\"";
        /// <summary>
        /// Backs a string, as grad-nr does in Payfhfx; old-grad-nr further down is also a string.
        /// </summary>
        public const string grad_nr = "\"grad-nr\"";
        /// <summary>
        /// Backs an int that defaults to 0.
        /// </summary>
        public const string grade = "\"grade\"";
        public const string id_no = "\"id-no\"";
        public const string incr_date = "\"incr-date\"";
        public const string inits = "\"inits\"";
        public const string leave_date = "\"leave-date\"";
        /// <summary>
        /// leave-ind backs an int, while leave-date backs a DateTime and paycalc-ind backs a bool,
        /// so the -ind suffix does not fix a type.
        /// </summary>
        public const string leave_ind = "\"leave-ind\"";
        public const string long_serv = "\"long-serv\"";
        public const string lv_grp = "\"lv-grp\"";
        public const string maid_no = "\"maid-no\"";
        public const string mstatus = "\"mstatus\"";
        public const string mtable = "\"mtable\"";
        /// <summary>
        /// no-dep-maid and no-dep-tax back int counts that default to 0.
        /// </summary>
        public const string no_dep_maid = "\"no-dep-maid\"";
        public const string no_dep_tax = "\"no-dep-tax\"";
        /// <summary>
        /// notch backs a decimal, while sal-notch backs an int. Despite the shared word, they hold
        /// values of different types.
        /// </summary>
        public const string notch = "\"notch\"";
        public const string sub_occup = "\"sub-occup\"";
        public const string occupation = "\"occupation\"";
        public const string on_leave = "\"on-leave\"";
        public const string pay_freq = "\"pay-freq\"";
        public const string pay_method = "\"pay-method\"";
        /// <summary>
        /// pay-pt backs an int, while pay-freq and pay-method back strings.
        /// </summary>
        public const string pay_pt = "\"pay-pt\"";
        public const string pcode = "\"pcode\"";
        /// <summary>
        /// pd-on-leave and pds-worked both back ints.
        /// </summary>
        public const string pd_on_leave = "\"pd-on-leave\"";
        public const string pds_worked = "\"pds-worked\"";
        public const string pens_no = "\"pens-no\"";
        public const string race = "\"race\"";
        public const string sal_notch = "\"sal-notch\"";
        public const string sal_scale = "\"sal-scale\"";
        public const string sex = "\"sex\"";
        /// <summary>
        /// Backs a bool that defaults to false.
        /// </summary>
        public const string site_flag = "\"site-flag\"";
        public const string spouse = "\"spouse\"";
        /// <summary>
        /// start-date backs a DateTime, while start-pd just below backs an int.
        /// </summary>
        public const string start_date = "\"start-date\"";
        public const string start_pd = "\"start-pd\"";
        /// <summary>
        /// Backs a decimal, so fractional hours are kept exactly.
        /// </summary>
        public const string std_hrs_per = "\"std-hrs-per\"";
        public const string surname = "\"surname\"";
        /// <summary>
        /// tax-amt and tax-amt-xtra back decimals. tax-method and tax-mth-xtra back strings, and
        /// the second abbreviates the word differently, so its constant has to match that spelling
        /// exactly.
        /// </summary>
        public const string tax_amt = "\"tax-amt\"";
        public const string tax_amt_xtra = "\"tax-amt-xtra\"";
        public const string tax_method = "\"tax-method\"";
        public const string tax_mth_xtra = "\"tax-mth-xtra\"";
        public const string tax_no = "\"tax-no\"";
        /// <summary>
        /// hi-event-date and hi-dat-chg back DateTime properties, while hi-comment and hi-id-chg
        /// back strings.
        /// </summary>
        public const string hi_event_date = "\"hi-event-date\"";
        public const string hi_comment = "\"hi-comment\"";
        public const string hi_dat_chg = "\"hi-dat-chg\"";
        public const string hi_id_chg = "\"hi-id-chg\"";
        /// <summary>
        /// Backs a DateTime defaulting to DateTime.MinValue, like the em-dat-cr-sick and
        /// em-dat-cr-bonus columns that follow.
        /// </summary>
        public const string appoint_date = "\"appoint-date\"";
        public const string em_dat_cr_sick = "\"em-dat-cr-sick\"";
        public const string em_dat_cr_bonus = "\"em-dat-cr-bonus\"";
        /// <summary>
        /// em-supervisor, em-trainer and irp-flag back bools, listed here after the date columns
        /// rather than before the hi- columns as among the properties.
        /// </summary>
        public const string em_supervisor = "\"em-supervisor\"";
        public const string em_trainer = "\"em-trainer\"";
        public const string irp_flag = "\"irp-flag\"";
        /// <summary>
        /// em-title and em-lang back strings that default to empty.
        /// </summary>
        public const string em_title = "\"em-title\"";
        public const string em_lang = "\"em-lang\"";
        /// <summary>
        /// marry-date and spouse-bdate back DateTime properties, while spouse backs a string.
        /// </summary>
        public const string marry_date = "\"marry-date\"";
        /// <summary>
        /// spouse-ins, group-ins, union-mem and bonus-lump-tax all back bools that default to
        /// false.
        /// </summary>
        public const string spouse_ins = "\"spouse-ins\"";
        public const string group_ins = "\"group-ins\"";
        public const string union_mem = "\"union-mem\"";
        public const string bonus_lump_tax = "\"bonus-lump-tax\"";
        public const string grp_ins_ref = "\"grp-ins-ref\"";
        /// <summary>
        /// sex2 is a separate string column from sex, and both default to empty.
        /// </summary>
        public const string sex2 = "\"sex2\"";
        /// <summary>
        /// pens-code and pens-cd-co back ints, while pens-no backs a string.
        /// </summary>
        public const string pens_code = "\"pens-code\"";
        public const string pens_cd_co = "\"pens-cd-co\"";
        public const string paycalc_ind = "\"paycalc-ind\"";
        public const string spouse_bdate = "\"spouse-bdate\"";
        /// <summary>
        /// gen-incr backs a DateTime, like incr-date, whereas incr-allow below backs a bool.
        /// </summary>
        public const string gen_incr = "\"gen-incr\"";
        /// <summary>
        /// Backs a decimal, so fractional day counts are kept exactly.
        /// </summary>
        public const string leave_days = "\"leave-days\"";
        public const string new_start_date = "\"new-start-date\"";
        public const string incr_allow = "\"incr-allow\"";
        /// <summary>
        /// Backs a string here, while acc-type backs an int in Payeft and Payepf, so moving a value
        /// between them needs conversion.
        /// </summary>
        public const string acc_type = "\"acc-type\"";
        /// <summary>
        /// h-bank-acc, h-bank-code and h-acc-type repeat the types of bank-acc, bank-code and
        /// acc-type: string, int and string.
        /// </summary>
        public const string h_bank_acc = "\"h-bank-acc\"";
        public const string h_bank_code = "\"h-bank-code\"";
        public const string h_acc_type = "\"h-acc-type\"";
        /// <summary>
        /// directive, directive1 and directive2 are three separate string columns, each defaulting
        /// to empty.
        /// </summary>
        public const string directive = "\"directive\"";
        public const string email = "\"email\"";
        public const string name_friendly = "\"name-friendly\"";
        public const string cell = "\"cell\"";
        /// <summary>
        /// no-dep-ma-c, like no-dep-ma-spouse and no-dep-maid, backs an int count.
        /// </summary>
        public const string no_dep_ma_c = "\"no-dep-ma-c\"";
        public const string fax = "\"fax\"";
        /// <summary>
        /// ma-savings backs a decimal, while ma-sav-type backs a string.
        /// </summary>
        public const string ma_savings = "\"ma-savings\"";
        public const string ma_sav_type = "\"ma-sav-type\"";
        public const string non_sub_adeps = "\"non-sub-adeps\"";
        public const string non_sub_cdeps = "\"non-sub-cdeps\"";
        /// <summary>
        /// Backs a string while emp-code backs an int. Comparing the two needs conversion, and an
        /// unset row gives empty text here but 0 there.
        /// </summary>
        public const string old_emp_code = "\"old-emp-code\"";
        public const string old_grad_nr = "\"old-grad-nr\"";
        /// <summary>
        /// Backs an int defaulting to 0, while qualify-date backs a DateTime.
        /// </summary>
        public const string qualification = "\"qualification\"";
        public const string disable_code = "\"disable-code\"";
        public const string tel = "\"tel\"";
        /// <summary>
        /// Backs a DateTime, so an unset end date reads as DateTime.MinValue, not as null.
        /// </summary>
        public const string contract_end_date = "\"contract-end-date\"";
        public const string leave_e_type = "\"leave-e-type\"";
        public const string qualify_date = "\"qualify-date\"";
        /// <summary>
        /// Backs an int, while e-status just below backs a string.
        /// </summary>
        public const string clock_station = "\"clock-station\"";
        public const string e_status = "\"e-status\"";
        public const string tel_extension = "\"tel-extension\"";
        public const string maiden_name = "\"maiden-name\"";
        /// <summary>
        /// Backs an int and sits after maiden-name here, though among the properties it comes
        /// before tel-extension.
        /// </summary>
        public const string no_dep_ma_spouse = "\"no-dep-ma-spouse\"";
        public const string bus_tel = "\"bus-tel\"";
        public const string acc_holder = "\"acc-holder\"";
        public const string directive1 = "\"directive1\"";
        public const string directive2 = "\"directive2\"";
        public const string pp_issue = "\"pp-issue\"";
        /// <summary>
        /// Backs an int, while acc-holder backs a string.
        /// </summary>
        public const string acc_relation = "\"acc-relation\"";
        public const string unit_no = "\"unit-no\"";
        public const string complex = "\"complex\"";
        /// <summary>
        /// street-no, unit-no and complex back strings, so numeric-looking values are kept as text.
        /// </summary>
        public const string street_no = "\"street-no\"";
    }

    #endregion
}
