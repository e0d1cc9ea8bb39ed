/*
 * Maps one row of the PUB.farinv table, a wide record of order and invoice references, cost,
 * quantity, accounting codes and depreciation amounts for a given code and company. The class does
 * nothing by itself. The TableMetadata attribute ties it to the table and the exd group, and the
 * Columns class gives each property's database column name in double quotes. A hyphen is not legal
 * in a C# identifier, so property names use an underscore where the column has a hyphen. The
 * Columns constants are what join the two spellings.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;


[TableMetadata("PUB.farinv", "exd", Description = "farinv")]
internal class Farinv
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
    public int rem_periods { get; set; }
    public string tran_type { get; set; } = string.Empty;
    public decimal link_no { get; set; }
    public DateTime eff_date { get; set; }
    public decimal acc_depr { get; set; }
    public decimal cur_depr { get; set; }

    /// <summary>
    /// Quoting is needed because a name such as order-no would otherwise read as a subtraction in
    /// SQL. The constant names match the property names, so each pair can be found by name.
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
        public const string rem_periods = "\"rem-periods\"";
        public const string tran_type = "\"tran-type\"";
        public const string link_no = "\"link-no\"";
        public const string eff_date = "\"eff-date\"";
        public const string acc_depr = "\"acc-depr\"";
        public const string cur_depr = "\"cur-depr\"";
    }
}
