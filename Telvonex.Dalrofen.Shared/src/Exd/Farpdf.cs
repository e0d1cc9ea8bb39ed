/*
 * Holds one row of PUB.farpdf as settable properties, with Columns giving each quoted column name.
 * orig_cost, acc_depr and cur_depr share names and types with Farinv and Farrcf.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farpdf", "exd", Description = "Partial Disposal file")]
internal class Farpdf
{
    public int company { get; set; }
    public DateTime disp_date { get; set; }
    public decimal code { get; set; }
    public string disp_reason { get; set; } = string.Empty;
    /// <summary>
    /// Decimal amounts keep exact values; left unset, they read as 0, as do the int fields
    /// rem_periods and disp_qty.
    /// </summary>
    public decimal amt_realized { get; set; }
    public decimal acc_depr { get; set; }
    public decimal cur_depr { get; set; }
    public decimal orig_cost { get; set; }
    public int rem_periods { get; set; }
    public int disp_qty { get; set; }

    /// <summary>
    /// Constants follow a different order than the properties; pairing is by name, so order carries
    /// no meaning.
    /// </summary>
    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string code = "\"code\"";
        public const string disp_date = "\"disp-date\"";
        public const string disp_reason = "\"disp-reason\"";
        public const string amt_realized = "\"amt-realized\"";
        public const string acc_depr = "\"acc-depr\"";
        public const string cur_depr = "\"cur-depr\"";
        public const string orig_cost = "\"orig-cost\"";
        public const string rem_periods = "\"rem-periods\"";
        public const string disp_qty = "\"disp-qty\"";
    }
}
