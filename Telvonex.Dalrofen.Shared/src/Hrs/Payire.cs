/*
 * Holds one row of the PUB.payire table as plain settable properties, and pairs it with a nested
 * Columns class that gives the stored column name for each property. Property names use
 * underscores where the column names use hyphens. The constants include their surrounding double
 * quotes, the form a SQL identifier containing hyphens needs.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// payire. (IRP 5 extracted data)
/// </summary>
[TableMetadata("PUB.payire", "hrs", Description = "payire. (IRP 5 extracted data)")]
internal class Payire
{
    public string po_sys { get; set; } = string.Empty;

    public string pay_freq { get; set; } = string.Empty;

    public int irp_year { get; set; }

    public string @ref { get; set; } = string.Empty;

    public int emp_code { get; set; }

    public int item_code { get; set; }

    /// <summary>
    /// Starts at DateTime.MinValue, so an unset date is the earliest representable value rather
    /// than null.
    /// </summary>
    public System.DateTime eff_date { get; set; } = System.DateTime.MinValue;

    public decimal ytd_amt { get; set; }

    public decimal orig_ytd_amt { get; set; }

    public decimal orig_ytd_amt1 { get; set; }

    public decimal ytd_amt1 { get; set; }

    internal static class Columns
    {
        public const string irp_year = "\"irp-year\"";

        public const string po_sys = "\"po-sys\"";

        public const string pay_freq = "\"pay-freq\"";

        public const string emp_code = "\"emp-code\"";

        public const string item_code = "\"item-code\"";

        public const string @ref = "\"ref\"";

        public const string ytd_amt = "\"ytd-amt\"";

        public const string orig_ytd_amt = "\"orig-ytd-amt\"";

        public const string eff_date = "\"eff-date\"";

        public const string orig_ytd_amt1 = "\"orig-ytd-amt1\"";

        public const string ytd_amt1 = "\"ytd-amt1\"";
    }
}
