/*
 * Maps PUB.paytcf rows: an int batch_no, a batch_date, the decimals batch_total and comp_total,
 * and the strings batch_status, pay_freq, po_sys and signon. The two totals are independent stored
 * values that default to 0, and this class does not compare them.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Batch Header File
/// </summary>
[TableMetadata("PUB.paytcf", schema: "hrs", Description = "Batch Header File")]
internal class Paytcf
{
    public int batch_no { get; set; } = 0;

    public DateTime batch_date { get; set; } = DateTime.MinValue;

    public decimal batch_total { get; set; } = 0;

    public decimal comp_total { get; set; } = 0;

    public string batch_status { get; set; } = string.Empty;

    public string pay_freq { get; set; } = string.Empty;

    public string po_sys { get; set; } = string.Empty;

    public string signon { get; set; } = string.Empty;

    /// <summary>
    /// The quoted names keep their hyphens, as in batch-no, so they are valid SQL identifiers
    /// exactly as written.
    /// </summary>
    internal static class Columns
    {
        public const string batch_no = "\"batch-no\"";
        public const string batch_date = "\"batch-date\"";
        public const string batch_total = "\"batch-total\"";
        public const string comp_total = "\"comp-total\"";
        public const string batch_status = "\"batch-status\"";
        public const string pay_freq = "\"pay-freq\"";
        public const string po_sys = "\"po-sys\"";
        public const string signon = "\"signon\"";
    }
}
