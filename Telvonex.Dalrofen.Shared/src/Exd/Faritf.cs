/*
 * Holds one row of PUB.faritf with the same properties as Faripf in the same order, except that
 * seq_no is absent and wip_store and fund sit among them. TableMetadata names the table and the
 * exd group, and the Columns class maps every property to its hyphenated column name wrapped in
 * double quotes. Nothing is computed. Every property is a plain auto-property: strings start
 * empty, and numbers, dates and flags take their type defaults.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.faritf", "exd")]
internal class Faritf
{
    public string order_no { get; set; } = string.Empty;
    public string invoice { get; set; } = string.Empty;
    public decimal code { get; set; }
    public decimal orig_cost { get; set; }
    public string descrip { get; set; } = string.Empty;
    public string supplier { get; set; } = string.Empty;
    public DateTime acq_date { get; set; }
    public int qty { get; set; }
    public int company { get; set; }
    public int line_no { get; set; }
    public string type { get; set; } = string.Empty;
    public decimal acc { get; set; }
    public string gl_acc { get; set; } = string.Empty;
    public int @class { get; set; }
    public int dept { get; set; }
    public string location { get; set; } = string.Empty;
    public string src { get; set; } = string.Empty;
    public decimal bk_deprec_pc { get; set; }
    public string bk_deprec_tp { get; set; } = string.Empty;
    public string comments { get; set; } = string.Empty;
    public string asset_flag { get; set; } = string.Empty;
    public int orig_line { get; set; }
    /// <summary>
    /// wip_store and fund are integers with no counterpart in Faripf; an unset value is 0, which
    /// cannot be told apart from a stored zero.
    /// </summary>
    public int wip_store { get; set; }
    /// <summary>
    /// rem_periods is an int here and in Farinv and Farpdf, so the types can be compared by that
    /// name without conversion.
    /// </summary>
    public int rem_periods { get; set; }
    public int fund { get; set; }
    public int period { get; set; }
    public DateTime depr_start_date { get; set; }
    public string ref_no { get; set; } = string.Empty;
    public string ser_no { get; set; } = string.Empty;
    public string bar_code { get; set; } = string.Empty;
    /// <summary>
    /// residual_val and orig_cost are decimals, keeping exact values such as 1234.56 without binary
    /// rounding.
    /// </summary>
    public decimal residual_val { get; set; }
    public int erf_no { get; set; }
    public string erf_descrip { get; set; } = string.Empty;
    public string deeds_no { get; set; } = string.Empty;
    public int condition { get; set; }
    public string gis_id { get; set; } = string.Empty;
    public string sg_no { get; set; } = string.Empty;
    public string Grad_nr { get; set; } = string.Empty;
    public string Resp_name { get; set; } = string.Empty;
    public int Captation { get; set; }
    /// <summary>
    /// Latitude and longitude are strings, so a value must be parsed before any arithmetic, and the
    /// empty default will not parse.
    /// </summary>
    public string gps_longitude { get; set; } = string.Empty;
    public string gps_latitude { get; set; } = string.Empty;
    public int useful_life { get; set; }

    /// <summary>
    /// Each constant is the column name with a hyphen where the property has an underscore, wrapped
    /// in double quotes so SQL reads a name like wip-store as one identifier rather than wip minus
    /// store.
    /// </summary>
    internal static class Columns
    {
        public const string order_no = "\"order-no\"";
        public const string invoice = "\"invoice\"";
        public const string code = "\"code\"";
        public const string orig_cost = "\"orig-cost\"";
        public const string descrip = "\"descrip\"";
        public const string supplier = "\"supplier\"";
        public const string acq_date = "\"acq-date\"";
        public const string qty = "\"qty\"";
        public const string company = "\"company\"";
        public const string line_no = "\"line-no\"";
        public const string type = "\"type\"";
        public const string acc = "\"acc\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string @class = "\"class\"";
        public const string dept = "\"dept\"";
        public const string location = "\"location\"";
        public const string src = "\"src\"";
        public const string bk_deprec_pc = "\"bk-deprec-pc\"";
        public const string bk_deprec_tp = "\"bk-deprec-tp\"";
        public const string comments = "\"comments\"";
        public const string asset_flag = "\"asset-flag\"";
        public const string orig_line = "\"orig-line\"";
        /// <summary>
        /// wip-store and fund are the only two columns here that Faripf.Columns lacks.
        /// </summary>
        public const string wip_store = "\"wip-store\"";
        public const string rem_periods = "\"rem-periods\"";
        public const string fund = "\"fund\"";
        public const string period = "\"period\"";
        public const string depr_start_date = "\"depr-start-date\"";
        public const string ref_no = "\"ref-no\"";
        public const string ser_no = "\"ser-no\"";
        public const string bar_code = "\"bar-code\"";
        public const string residual_val = "\"residual-val\"";
        public const string erf_no = "\"erf-no\"";
        public const string erf_descrip = "\"erf-descrip\"";
        public const string deeds_no = "\"deeds-no\"";
        public const string condition = "\"condition\"";
        public const string gis_id = "\"gis-id\"";
        public const string sg_no = "\"sg-no\"";
        public const string Grad_nr = "\"Grad-nr\"";
        public const string Resp_name = "\"Resp-name\"";
        public const string Captation = "\"Captation\"";
        public const string gps_longitude = "\"gps-longitude\"";
        public const string gps_latitude = "\"gps-latitude\"";
        public const string useful_life = "\"useful-life\"";
    }
}
