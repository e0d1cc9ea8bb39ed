/*
 * Maps one row of PUB.faramf onto typed properties, with a nested Columns class that gives the
 * quoted SQL column name for each one. It has 114 properties and 114 constants, listed in the same
 * order. The class has no behaviour. Every property starts at a neutral value (0, false,
 * string.Empty or DateTime.MinValue), so a new instance holds no null. Property names keep the
 * column's own capitals and underscores, so Cash_gen maps to "Cash-gen" and Dimension1 to
 * "Dimension1". Renaming a property for style therefore breaks its pairing with its column
 * constant.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Supplies the table name "PUB.faramf", the "exd" argument shared by this folder and a
    /// Description to TableMetadataAttribute. How they are consumed is set outside this class.
    /// </summary>
    [TableMetadata("PUB.faramf", "exd", Description = "Fixed Assets Masterfile. (Fixed Asset Master File)")]
    internal class Faramf
    {
        /// <summary>
        /// code is decimal, not int. Farbudflnk.asset_code and Farccf.code are decimal too, so they
        /// compare with it directly without conversion.
        /// </summary>
        public decimal code { get; set; } = 0;
        public string descrip { get; set; } = string.Empty;
        public int dept { get; set; } = 0;
        public string location { get; set; } = string.Empty;
        public string supplier { get; set; } = string.Empty;
        /// <summary>
        /// Every DateTime here defaults to DateTime.MinValue, which is earlier than any other
        /// DateTime. A filter such as disp_date &lt; cutoff therefore also matches rows whose date
        /// was never set, unless MinValue is excluded first.
        /// </summary>
        public DateTime acq_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// Cost and value fields such as orig_cost, repl_cost, amt_realised and the deprec, reval
        /// and impair figures are decimal. decimal keeps base-10 fractions exact, so 0.1 + 0.2
        /// gives exactly 0.3, which double would not.
        /// </summary>
        public decimal orig_cost { get; set; } = 0;
        public decimal repl_cost { get; set; } = 0;
        /// <summary>
        /// qty is int, while su_total, su_acc_qty and su_cur_qty are decimal. Only those three can
        /// hold a fractional quantity, and copying one into qty needs a cast that drops the
        /// fraction.
        /// </summary>
        public int qty { get; set; } = 0;
        public string src { get; set; } = string.Empty;
        public DateTime disp_date { get; set; } = DateTime.MinValue;
        public decimal amt_realised { get; set; } = 0;
        public string disp_reason { get; set; } = string.Empty;
        public string asset_flag { get; set; } = string.Empty;
        public decimal acc_deprec { get; set; } = 0;
        public decimal cur_deprec { get; set; } = 0;
        /// <summary>
        /// class is a C# keyword, so the @ prefix lets it be used as a property name. Code reads it
        /// as row.@class, and its column constant is Columns.@class, whose value is "class" in
        /// quotes.
        /// </summary>
        public int @class { get; set; } = 0;
        public string ref_no { get; set; } = string.Empty;
        public string ser_no { get; set; } = string.Empty;
        public string order_no { get; set; } = string.Empty;
        public string invoice { get; set; } = string.Empty;
        public string voucher { get; set; } = string.Empty;
        public string comments { get; set; } = string.Empty;
        public int company { get; set; } = 0;
        public decimal bk_deprec_pc { get; set; } = 0;
        public string bk_deprec_tp { get; set; } = string.Empty;
        public string type { get; set; } = string.Empty;
        /// <summary>
        /// linked (int) and linkyn (bool), like line and orig_line, are independent properties.
        /// Nothing in this class keeps one in step with another, so callers that change one must
        /// update the other themselves.
        /// </summary>
        public int linked { get; set; } = 0;
        public int line { get; set; } = 0;
        public int orig_line { get; set; } = 0;
        public bool linkyn { get; set; } = false;
        public string bar_code { get; set; } = string.Empty;
        public string old_bar_code { get; set; } = string.Empty;
        public decimal residual_val { get; set; } = 0;
        public int erf_no { get; set; } = 0;
        public string erf_descrip { get; set; } = string.Empty;
        public string deeds_no { get; set; } = string.Empty;
        public int rem_periods { get; set; } = 0;
        public bool leased { get; set; } = false;
        public decimal acc_reval { get; set; } = 0;
        public decimal acc_impair { get; set; } = 0;
        public decimal cur_reval { get; set; } = 0;
        public decimal cur_impair { get; set; } = 0;
        public string ncr { get; set; } = string.Empty;
        public int code_replace { get; set; } = 0;
        public int condition { get; set; } = 0;
        public DateTime inspect_date { get; set; } = DateTime.MinValue;
        public DateTime retire_date { get; set; } = DateTime.MinValue;
        public DateTime use_date { get; set; } = DateTime.MinValue;
        public bool basic_service { get; set; } = false;
        public int fund { get; set; } = 0;
        public string gis_id { get; set; } = string.Empty;
        public DateTime depr_start_date { get; set; } = DateTime.MinValue;
        public int useful_life { get; set; } = 0;
        public string nt_function { get; set; } = string.Empty;
        public decimal su_total { get; set; } = 0;
        public decimal su_acc_qty { get; set; } = 0;
        public decimal su_cur_qty { get; set; } = 0;
        public int nt_item { get; set; } = 0;
        public int con_type { get; set; } = 0;
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public string signon { get; set; } = string.Empty;
        public DateTime warr_exp_date { get; set; } = DateTime.MinValue;
        public string active { get; set; } = string.Empty;
        public int route { get; set; } = 0;
        public string sg_no { get; set; } = string.Empty;
        public int period { get; set; } = 0;
        public int batch_no { get; set; } = 0;
        public string batch_src { get; set; } = string.Empty;
        public string warr_ref { get; set; } = string.Empty;
        /// <summary>
        /// These capitalised names copy the column's own case, and the constant keeps it as well
        /// ("Cash-gen"). Quoted identifiers are case-sensitive in standard SQL, so lower-casing a
        /// constant's text could point it at a different or missing column.
        /// </summary>
        public bool Cash_gen { get; set; } = false;
        public string Grad_nr { get; set; } = string.Empty;
        public string Resp_name { get; set; } = string.Empty;
        public decimal Old_Code { get; set; } = 0;
        public string gl_acc { get; set; } = string.Empty;
        public string ward { get; set; } = string.Empty;
        public decimal cur_orig_cost { get; set; } = 0;
        /// <summary>
        /// Cur_fv_adj and Acc_fv_adj sit beside the cur_/acc_ pairs for deprec, reval and impair.
        /// Each pair is two separate decimals, and this class never adds one into the other.
        /// </summary>
        public decimal Cur_fv_adj { get; set; } = 0;
        public decimal Acc_fv_adj { get; set; } = 0;
        public int Captation { get; set; } = 0;
        /// <summary>
        /// gps_longitude and gps_latitude are strings. Any numeric use must parse them and handle
        /// the string.Empty default first.
        /// </summary>
        public string gps_longitude { get; set; } = string.Empty;
        public string gps_latitude { get; set; } = string.Empty;
        public bool Ins_link { get; set; } = false;
        public int trf_class { get; set; } = 0;
        /// <summary>
        /// eff_datetime exists alongside eff_date, and both are DateTime. They are separate
        /// columns, and nothing here derives one from the other.
        /// </summary>
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;
        /// <summary>
        /// Dimension1 starts with a capital while dimension2 and dimension3 do not, matching their
        /// column names exactly. Making them consistent would change the column text they map to.
        /// </summary>
        public string Dimension1 { get; set; } = string.Empty;
        public string dimension2 { get; set; } = string.Empty;
        public string dimension3 { get; set; } = string.Empty;
        /// <summary>
        /// The old_ block keeps integer codes and their description strings as separate fields, for
        /// example old_category with old_cat_descrip. The code names mirror the group_code,
        /// sub_group, asset_class, asset_group and asset_type fields of Farascls, Farasgrp and
        /// Farastyp, with an old_ prefix.
        /// </summary>
        public int Old_Class { get; set; } = 0;
        public int old_category { get; set; } = 0;
        public int old_Sub_cat { get; set; } = 0;
        public int old_group_code { get; set; } = 0;
        public int old_sub_group { get; set; } = 0;
        public int old_asset_class { get; set; } = 0;
        public int old_asset_group { get; set; } = 0;
        public int old_asset_Type { get; set; } = 0;
        public string old_class_descrip { get; set; } = string.Empty;
        public string old_cat_descrip { get; set; } = string.Empty;
        public string old_sub_cat_descrip { get; set; } = string.Empty;
        public string old_group_descrip { get; set; } = string.Empty;
        public string old_sub_group_descrip { get; set; } = string.Empty;
        public string old_asset_class_descrip { get; set; } = string.Empty;
        public string old_asset_group_descrip { get; set; } = string.Empty;
        public string old_asset_type_descrip { get; set; } = string.Empty;
        /// <summary>
        /// nfunction, function and nt_function are three distinct string columns. nitem is a string
        /// while nt_item is an int, so values cannot be copied between the two without conversion.
        /// </summary>
        public string nfunction { get; set; } = string.Empty;
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        public int Old_dept { get; set; } = 0;
        public string old_dept_descrip { get; set; } = string.Empty;
        /// <summary>
        /// Wip_code is decimal, but Farcapjnl.wip_code_from and wip_code_to are int. Moving a value
        /// from here into those fields needs an explicit cast, which drops any fraction and fails
        /// for values outside the int range.
        /// </summary>
        public decimal Wip_code { get; set; } = 0;
        public string mscoa_gl_acct { get; set; } = string.Empty;
        /// <summary>
        /// Each constant is its property's name with underscores replaced by hyphens and wrapped in
        /// double quotes. For example, acq_date becomes "acq-date" with the quotes kept, so it can
        /// go straight into SQL as a quoted identifier.
        /// </summary>
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string descrip = "\"descrip\"";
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
            public const string @class = "\"class\"";
            public const string ref_no = "\"ref-no\"";
            public const string ser_no = "\"ser-no\"";
            public const string order_no = "\"order-no\"";
            public const string invoice = "\"invoice\"";
            public const string voucher = "\"voucher\"";
            public const string comments = "\"comments\"";
            public const string company = "\"company\"";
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
            public const string useful_life = "\"useful-life\"";
            public const string nt_function = "\"nt-function\"";
            public const string su_total = "\"su-total\"";
            public const string su_acc_qty = "\"su-acc-qty\"";
            public const string su_cur_qty = "\"su-cur-qty\"";
            public const string nt_item = "\"nt-item\"";
            public const string con_type = "\"con-type\"";
            public const string eff_date = "\"eff-date\"";
            public const string signon = "\"signon\"";
            public const string warr_exp_date = "\"warr-exp-date\"";
            public const string active = "\"active\"";
            public const string route = "\"route\"";
            public const string sg_no = "\"sg-no\"";
            public const string period = "\"period\"";
            public const string batch_no = "\"batch-no\"";
            public const string batch_src = "\"batch-src\"";
            public const string warr_ref = "\"warr-ref\"";
            /// <summary>
            /// This constant keeps the capital C of its column name.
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
            public const string gps_longitude = "\"gps-longitude\"";
            public const string gps_latitude = "\"gps-latitude\"";
            public const string Ins_link = "\"Ins-link\"";
            public const string trf_class = "\"trf-class\"";
            public const string eff_datetime = "\"eff-datetime\"";
            public const string Dimension1 = "\"Dimension1\"";
            public const string dimension2 = "\"dimension2\"";
            public const string dimension3 = "\"dimension3\"";
            public const string Old_Class = "\"Old-Class\"";
            public const string old_category = "\"old-category\"";
            public const string old_Sub_cat = "\"old-Sub-cat\"";
            public const string old_group_code = "\"old-group-code\"";
            public const string old_sub_group = "\"old-sub-group\"";
            public const string old_asset_class = "\"old-asset-class\"";
            public const string old_asset_group = "\"old-asset-group\"";
            public const string old_asset_Type = "\"old-asset-Type\"";
            public const string old_class_descrip = "\"old-class-descrip\"";
            public const string old_cat_descrip = "\"old-cat-descrip\"";
            public const string old_sub_cat_descrip = "\"old-sub-cat-descrip\"";
            public const string old_group_descrip = "\"old-group-descrip\"";
            public const string old_sub_group_descrip = "\"old-sub-group-descrip\"";
            public const string old_asset_class_descrip = "\"old-asset-class-descrip\"";
            public const string old_asset_group_descrip = "\"old-asset-group-descrip\"";
            public const string old_asset_type_descrip = "\"old-asset-type-descrip\"";
            public const string nfunction = "\"nfunction\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string function = "\"function\"";
            public const string nitem = "\"nitem\"";
            public const string Old_dept = "\"Old-dept\"";
            public const string old_dept_descrip = "\"old-dept-descrip\"";
            public const string Wip_code = "\"Wip-code\"";
            public const string mscoa_gl_acct = "\"mscoa-gl-acct\"";
        }
    }
}
