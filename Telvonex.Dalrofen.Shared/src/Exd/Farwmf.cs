namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Record for one row of the PUB.farwmf table. Property names use underscores where the stored
/// column names use hyphens; the Columns class below holds the quoted names to use in SQL.
/// </summary>
[TableMetadata("PUB.farwmf", "exd", Description = "WIp Transfer. (Wip Transfer Master)")]
internal class Farwmf
{
    /// <summary>
    /// Asset Code
    /// </summary>
    public decimal code { get; set; }

    /// <summary>
    /// Asset Description
    /// </summary>
    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// Main Class. Code to distinguish between different assets under General Ledger
    /// </summary>
    public int @class { get; set; }

    /// <summary>
    /// Department
    /// </summary>
    public int dept { get; set; }

    /// <summary>
    /// Distinguish between different classes of assets
    /// </summary>
    public string location { get; set; } = string.Empty;

    /// <summary>
    /// Supplier of item
    /// </summary>
    public string supplier { get; set; } = string.Empty;

    /// <summary>
    /// Acquisition Date
    /// </summary>
    public DateTime acq_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Original Cost
    /// </summary>
    public decimal orig_cost { get; set; }

    /// <summary>
    /// Replacement Cost
    /// </summary>
    public decimal repl_cost { get; set; }

    /// <summary>
    /// Quantity of asset.
    /// </summary>
    public int qty { get; set; }

    /// <summary>
    /// Opening balance 1 (D) or 2 (CR)
    /// </summary>
    public string src { get; set; } = string.Empty;

    /// <summary>
    /// Disposal date. DateTime.MinValue means no value was set, so treat it as "not disposed"
    /// rather than as a real date.
    /// </summary>
    public DateTime disp_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Amount realised on disposal. Defaults to zero.
    /// </summary>
    public decimal amt_realised { get; set; }

    /// <summary>
    /// Reason for disposal. Empty when none was given.
    /// </summary>
    public string disp_reason { get; set; } = string.Empty;

    /// <summary>
    /// Flag; 'o'= opening bal, 'd'= depreciation, 'r'= revalued, 'i'= disposal, 'n'= new asset
    /// </summary>
    public string asset_flag { get; set; } = string.Empty;

    /// <summary>
    /// Order/Batch number
    /// </summary>
    public string ref_no { get; set; } = string.Empty;

    /// <summary>
    /// Serial No
    /// </summary>
    public string ser_no { get; set; } = string.Empty;

    /// <summary>
    /// Order/Batch number
    /// </summary>
    public string order_no { get; set; } = string.Empty;

    /// <summary>
    /// Asset Invoice Number
    /// </summary>
    public string invoice { get; set; } = string.Empty;

    /// <summary>
    /// Asset Voucher
    /// </summary>
    public string voucher { get; set; } = string.Empty;

    /// <summary>
    /// Company
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Comments field, is there is more information
    /// </summary>
    public string comments { get; set; } = string.Empty;

    /// <summary>
    /// Accumulated depreciation.
    /// </summary>
    public decimal acc_deprec { get; set; }

    /// <summary>
    /// Current depreciation.
    /// </summary>
    public decimal cur_deprec { get; set; }

    /// <summary>
    /// Basic book depreciation percentage
    /// </summary>
    public decimal bk_deprec_pc { get; set; }

    /// <summary>
    /// Basic book depreciation rule adhered to.
    /// </summary>
    public string bk_deprec_tp { get; set; } = string.Empty;

    /// <summary>
    /// Asset Type
    /// </summary>
    public string type { get; set; } = string.Empty;

    /// <summary>
    /// Linked - a no to indicate that more than 1 line is linked to a buildings
    /// </summary>
    public int linked { get; set; }

    /// <summary>
    /// Line - a number to indicate the amount of links to a building
    /// </summary>
    public int line { get; set; }

    /// <summary>
    /// Orig Line -a number for referal back to original records if edited, the line might change but this is a copy of the original, for track purposes.
    /// </summary>
    public int orig_line { get; set; }

    /// <summary>
    /// Linkyn - a field to indicate whether a line is a linked building or not - the main building and the buildings linked to it all have a 'true' value
    /// </summary>
    public bool linkyn { get; set; }

    /// <summary>
    /// Barcode Number
    /// </summary>
    public string bar_code { get; set; } = string.Empty;

    /// <summary>
    /// Previous Barcode Number
    /// </summary>
    public string old_bar_code { get; set; } = string.Empty;

    /// <summary>
    /// Residual Val
    /// </summary>
    public decimal residual_val { get; set; }

    /// <summary>
    /// E.R.F Number
    /// </summary>
    public int erf_no { get; set; }

    /// <summary>
    /// Erf Description
    /// </summary>
    public string erf_descrip { get; set; } = string.Empty;

    /// <summary>
    /// Deed Number
    /// </summary>
    public string deeds_no { get; set; } = string.Empty;

    /// <summary>
    /// Remaining periods
    /// </summary>
    public int rem_periods { get; set; }

    /// <summary>
    /// Leased Asset
    /// </summary>
    public bool leased { get; set; }

    /// <summary>
    /// Acc. Reval
    /// </summary>
    public decimal acc_reval { get; set; }

    /// <summary>
    /// Accumulated Impairment
    /// </summary>
    public decimal acc_impair { get; set; }

    /// <summary>
    /// Current Reval
    /// </summary>
    public decimal cur_reval { get; set; }

    /// <summary>
    /// Current Impairment
    /// </summary>
    public decimal cur_impair { get; set; }

    /// <summary>
    /// NCR
    /// </summary>
    public string ncr { get; set; } = string.Empty;

    /// <summary>
    /// Replace Code Number
    /// </summary>
    public int code_replace { get; set; }

    /// <summary>
    /// Condition at last investigation 1=poor, 2=salvage, 3=poor, 4=satisfactory, 5= good, 6=excellent
    /// </summary>
    public int condition { get; set; }

    /// <summary>
    /// Investigation Date
    /// </summary>
    public DateTime inspect_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Retirement date. DateTime.MinValue stands for "not set", as with the other date fields here.
    /// </summary>
    public DateTime retire_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Basic Service
    /// </summary>
    public bool basic_service { get; set; }

    /// <summary>
    /// Fund
    /// </summary>
    public int fund { get; set; }

    /// <summary>
    /// Total land units (years) assigned to be depreciated, for land, only
    /// </summary>
    public decimal su_total { get; set; }

    /// <summary>
    /// Accumulated land failure units (years), for land, only
    /// </summary>
    public decimal su_acc_qty { get; set; }

    /// <summary>
    /// Current land failure units (years), for land, only
    /// </summary>
    public decimal su_cur_qty { get; set; }

    /// <summary>
    /// Date the asset was brought into use. DateTime.MinValue means not set.
    /// </summary>
    public DateTime use_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// GIS identifier, kept as text.
    /// </summary>
    public string gis_id { get; set; } = string.Empty;

    /// <summary>
    /// Depreciation start date. DateTime.MinValue means not set.
    /// </summary>
    public DateTime depr_start_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Remaining UL of assets in years
    /// </summary>
    public int useful_life { get; set; }

    /// <summary>
    /// Stored as text, unlike nt_item, which is an int.
    /// </summary>
    public string nt_function { get; set; } = string.Empty;

    /// <summary>
    /// Nt Item
    /// </summary>
    public int nt_item { get; set; }

    /// <summary>
    /// Con Type
    /// </summary>
    public int con_type { get; set; }

    /// <summary>
    /// Effective Date
    /// </summary>
    public DateTime eff_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Sign-on value kept as text.
    /// </summary>
    public string signon { get; set; } = string.Empty;

    /// <summary>
    /// Route
    /// </summary>
    public int route { get; set; }

    /// <summary>
    /// Active Asset
    /// </summary>
    public string active { get; set; } = string.Empty;

    /// <summary>
    /// Sg No
    /// </summary>
    public string sg_no { get; set; } = string.Empty;

    /// <summary>
    /// Asset period
    /// </summary>
    public int period { get; set; }

    /// <summary>
    /// Batch Number
    /// </summary>
    public int batch_no { get; set; }

    /// <summary>
    /// Batch Src
    /// </summary>
    public string batch_src { get; set; } = string.Empty;

    /// <summary>
    /// Warranty ref. no.
    /// </summary>
    public string warr_ref { get; set; } = string.Empty;

    /// <summary>
    /// Warranty exp. date
    /// </summary>
    public DateTime warr_exp_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Maps to the column "Cash-gen". The capitalised property name follows the column's own
    /// casing.
    /// </summary>
    public bool Cash_gen { get; set; }

    /// <summary>
    /// Grad Nr
    /// </summary>
    public string Grad_nr { get; set; } = string.Empty;

    /// <summary>
    /// Resp Name
    /// </summary>
    public string Resp_name { get; set; } = string.Empty;

    /// <summary>
    /// Old_Code
    /// </summary>
    public decimal Old_Code { get; set; }

    /// <summary>
    /// Gl Acc
    /// </summary>
    public string gl_acc { get; set; } = string.Empty;

    /// <summary>
    /// Ward
    /// </summary>
    public string ward { get; set; } = string.Empty;

    /// <summary>
    /// Current original cost.
    /// </summary>
    public decimal cur_orig_cost { get; set; }

    /// <summary>
    /// Current fair value adjustment; the column is "Cur-fv-adj".
    /// </summary>
    public decimal Cur_fv_adj { get; set; }

    /// <summary>
    /// Accumulated fair value adjustment; the column is "Acc-fv-adj".
    /// </summary>
    public decimal Acc_fv_adj { get; set; }

    /// <summary>
    /// Maps to the column "Captation".
    /// </summary>
    public int Captation { get; set; }

    /// <summary>
    /// Effective date and time, kept apart from eff_date. DateTime.MinValue means not set.
    /// </summary>
    public DateTime eff_datetime { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Reference to the work ORDER WIP line
    /// </summary>
    public decimal wip_code { get; set; }

    /// <summary>
    /// To identify whether additional cost has been added
    /// </summary>
    public bool new_exist { get; set; }

    /// <summary>
    /// Additional cost added
    /// </summary>
    public decimal Additional_cost { get; set; }

    /// <summary>
    /// To determine if this an infrastructure asset ...0-NO, 1-YES
    /// </summary>
    public bool Ins_link { get; set; }

    /// <summary>
    /// Maps to the column "Tr-acq-date". DateTime.MinValue means not set.
    /// </summary>
    public DateTime Tr_acq_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// mscoa gl acct
    /// </summary>
    public string mscoa_gl_acct { get; set; } = string.Empty;

    /// <summary>
    /// Longitude kept as text, so it is not checked as a number.
    /// </summary>
    public string gps_longitude { get; set; } = string.Empty;

    /// <summary>
    /// Latitude kept as text, so it is not checked as a number.
    /// </summary>
    public string gps_latitude { get; set; } = string.Empty;

    /// <summary>
    /// Ins1 Code
    /// </summary>
    public decimal ins1_code { get; set; }

    /// <summary>
    /// Ins2 Code
    /// </summary>
    public decimal ins2_code { get; set; }

    /// <summary>
    /// Quoted column names for building SQL. Each constant keeps the double quotes and the hyphens
    /// of the stored name, for example acq_date maps to "acq-date". Change a name here only
    /// together with the table.
    /// </summary>
    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string descrip = "\"descrip\"";
        public const string @class = "\"class\"";
        public const string dept = "\"dept\"";
        public const string location = "\"location\"";
        public const string supplier = "\"supplier\"";
        public const string acq_date = "\"acq-date\"";
        public const string orig_cost = "\"orig-cost\"";
        public const string repl_cost = "\"repl-cost\"";
        public const string qty = "\"qty\"";
        public const string src = "\"src\"";
        public const string disp_date = "\"disp-date\"";
        public const string amt_realised = "\"amt-realised\"";
        public const string disp_reason = "\"disp-reason\"";
        public const string asset_flag = "\"asset-flag\"";
        public const string acc_deprec = "\"acc-deprec\"";
        public const string cur_deprec = "\"cur-deprec\"";
        public const string ref_no = "\"ref-no\"";
        public const string ser_no = "\"ser-no\"";
        public const string order_no = "\"order-no\"";
        public const string invoice = "\"invoice\"";
        public const string voucher = "\"voucher\"";
        public const string company = "\"company\"";
        public const string comments = "\"comments\"";
        public const string bk_deprec_pc = "\"bk-deprec-pc\"";
        public const string bk_deprec_tp = "\"bk-deprec-tp\"";
        public const string type = "\"type\"";
        public const string linked = "\"linked\"";
        public const string line = "\"line\"";
        public const string orig_line = "\"orig-line\"";
        public const string linkyn = "\"linkyn\"";
        public const string bar_code = "\"bar-code\"";
        public const string old_bar_code = "\"old-bar-code\"";
        public const string residual_val = "\"residual-val\"";
        public const string erf_no = "\"erf-no\"";
        public const string erf_descrip = "\"erf-descrip\"";
        public const string deeds_no = "\"deeds-no\"";
        public const string rem_periods = "\"rem-periods\"";
        public const string leased = "\"leased\"";
        public const string acc_reval = "\"acc-reval\"";
        public const string acc_impair = "\"acc-impair\"";
        public const string cur_reval = "\"cur-reval\"";
        public const string cur_impair = "\"cur-impair\"";
        public const string ncr = "\"ncr\"";
        public const string code_replace = "\"code-replace\"";
        public const string condition = "\"condition\"";
        public const string inspect_date = "\"inspect-date\"";
        public const string retire_date = "\"retire-date\"";
        public const string use_date = "\"use-date\"";
        public const string basic_service = "\"basic-service\"";
        public const string fund = "\"fund\"";
        public const string gis_id = "\"gis-id\"";
        public const string depr_start_date = "\"depr-start-date\"";
        public const string su_total = "\"su-total\"";
        public const string su_acc_qty = "\"su-acc-qty\"";
        public const string su_cur_qty = "\"su-cur-qty\"";
        public const string useful_life = "\"useful-life\"";
        public const string nt_function = "\"nt-function\"";
        public const string nt_item = "\"nt-item\"";
        public const string con_type = "\"con-type\"";
        public const string eff_date = "\"eff-date\"";
        public const string signon = "\"signon\"";
        public const string route = "\"route\"";
        public const string active = "\"active\"";
        public const string sg_no = "\"sg-no\"";
        public const string period = "\"period\"";
        public const string batch_no = "\"batch-no\"";
        public const string batch_src = "\"batch-src\"";
        public const string warr_ref = "\"warr-ref\"";
        public const string warr_exp_date = "\"warr-exp-date\"";
        /// <summary>
        /// These columns keep their mixed case, so the quoted text must match exactly.
        /// </summary>
        public const string Cash_gen = "\"Cash-gen\"";
        public const string Grad_nr = "\"Grad-nr\"";
        public const string Resp_name = "\"Resp-name\"";
        public const string Old_Code = "\"Old-Code\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string ward = "\"ward\"";
        public const string cur_orig_cost = "\"cur-orig-cost\"";
        public const string Cur_fv_adj = "\"Cur-fv-adj\"";
        public const string Acc_fv_adj = "\"Acc-fv-adj\"";
        public const string Captation = "\"Captation\"";
        public const string eff_datetime = "\"eff-datetime\"";
        public const string wip_code = "\"wip-code\"";
        public const string new_exist = "\"new-exist\"";
        public const string Additional_cost = "\"Additional-cost\"";
        public const string Tr_acq_date = "\"Tr-acq-date\"";
        public const string mscoa_gl_acct = "\"mscoa-gl-acct\"";
        public const string gps_longitude = "\"gps-longitude\"";
        public const string gps_latitude = "\"gps-latitude\"";
        public const string Ins_link = "\"Ins-link\"";
        public const string ins1_code = "\"ins1-code\"";
        public const string ins2_code = "\"ins2-code\"";
    }
}
