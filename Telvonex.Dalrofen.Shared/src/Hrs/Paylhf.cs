/*
 * Maps the PUB.paylhf table, whose rows record figures for an emp_code and item_code at a
 * pay_date: capital, interest, redemp, int_redemp and rem_cap, with pd_paid, @ref and ln_type. The
 * Columns class gives the quoted, hyphenated name for every property.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Loan History File
/// </summary>
[TableMetadata("PUB.paylhf", "hrs", Description = "Loan History File")]
internal class Paylhf
{
    public string pay_freq { get; set; } = string.Empty;

    public int emp_code { get; set; }

    public int item_code { get; set; }

    /// <summary>
    /// Defaults to DateTime.MinValue rather than null when no date is set.
    /// </summary>
    public System.DateTime pay_date { get; set; } = System.DateTime.MinValue;

    public decimal capital { get; set; }

    public decimal interest { get; set; }

    public decimal redemp { get; set; }

    public decimal int_redemp { get; set; }

    /// <summary>
    /// Stored as its own column, not computed from capital and redemp here.
    /// </summary>
    public decimal rem_cap { get; set; }

    public int pd_paid { get; set; }

    /// <summary>
    /// The @ prefix is needed because ref is a C# keyword.
    /// </summary>
    public string @ref { get; set; } = string.Empty;

    public string ln_type { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string pay_freq = "\"pay-freq\"";

        public const string emp_code = "\"emp-code\"";

        public const string item_code = "\"item-code\"";

        public const string pay_date = "\"pay-date\"";

        public const string capital = "\"capital\"";

        public const string interest = "\"interest\"";

        public const string redemp = "\"redemp\"";

        public const string int_redemp = "\"int-redemp\"";

        public const string rem_cap = "\"rem-cap\"";

        public const string pd_paid = "\"pd-paid\"";

        public const string @ref = "\"ref\"";

        public const string ln_type = "\"ln-type\"";
    }
}
