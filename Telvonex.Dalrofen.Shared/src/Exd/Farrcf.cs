/*
 * Holds one row of PUB.farrcf as settable properties, with Columns pairing each one with its
 * quoted column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farrcf", "exd", Description = "Revaluation Adjustments")]
internal class Farrcf
{
    public int company { get; set; }
    public decimal code { get; set; }
    public DateTime rev_date { get; set; }
    public string rev_reason { get; set; } = string.Empty;
    /// <summary>
    /// rev_amt and the three amounts after it are decimals, so values keep exact scale; left unset,
    /// each reads as 0.
    /// </summary>
    public decimal rev_amt { get; set; }
    public decimal acc_depr { get; set; }
    public decimal cur_depr { get; set; }
    public decimal orig_cost { get; set; }
    /// <summary>
    /// measure_id is a string, defaulting to empty rather than null.
    /// </summary>
    public string measure_id { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string code = "\"code\"";
        public const string rev_date = "\"rev-date\"";
        public const string rev_reason = "\"rev-reason\"";
        public const string rev_amt = "\"rev-amt\"";
        public const string acc_depr = "\"acc-depr\"";
        public const string cur_depr = "\"cur-depr\"";
        public const string orig_cost = "\"orig-cost\"";
        public const string measure_id = "\"measure-id\"";
    }
}
