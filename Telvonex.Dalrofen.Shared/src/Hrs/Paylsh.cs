/*
 * Maps the PUB.paylsh table. Beside the shared fields emp_code, item_code, pay_freq, ln_type,
 * @ref, pay_date and pd_paid, it holds two parallel sets of figures, capital, interest, redemp,
 * int_redemp and rem_cap, suffixed 1 and 2, plus a diff field. Each set follows the Paylhf money
 * layout, and Paylsm uses the same 1 and 2 suffixes.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Leasing History File
/// </summary>
[TableMetadata("PUB.paylsh", "hrs", Description = "Leasing History File")]
internal class Paylsh
{
    public decimal capital1 { get; set; }

    public int emp_code { get; set; }

    public decimal int_redemp1 { get; set; }

    public decimal interest1 { get; set; }

    public int item_code { get; set; }

    public string ln_type { get; set; } = string.Empty;

    public System.DateTime pay_date { get; set; } = System.DateTime.MinValue;

    public string pay_freq { get; set; } = string.Empty;

    public int pd_paid { get; set; }

    public decimal redemp1 { get; set; }

    public string @ref { get; set; } = string.Empty;

    public decimal rem_cap1 { get; set; }

    /// <summary>
    /// Every set-1 field has a set-2 field with the same stem, so a change to one set's columns
    /// needs the matching change in the other.
    /// </summary>
    public decimal capital2 { get; set; }

    public decimal int_redemp2 { get; set; }

    public decimal interest2 { get; set; }

    public decimal redemp2 { get; set; }

    public decimal rem_cap2 { get; set; }

    /// <summary>
    /// Stored as its own column; nothing here computes it from the 1 and 2 figures, so it is only
    /// as current as whatever last wrote it.
    /// </summary>
    public decimal diff { get; set; }

    /// <summary>
    /// The constants follow the property order, with the digit suffix kept without a hyphen, as in
    /// "rem-cap1".
    /// </summary>
    internal static class Columns
    {
        public const string capital1 = "\"capital1\"";

        public const string emp_code = "\"emp-code\"";

        public const string int_redemp1 = "\"int-redemp1\"";

        public const string interest1 = "\"interest1\"";

        public const string item_code = "\"item-code\"";

        public const string ln_type = "\"ln-type\"";

        public const string pay_date = "\"pay-date\"";

        public const string pay_freq = "\"pay-freq\"";

        public const string pd_paid = "\"pd-paid\"";

        public const string redemp1 = "\"redemp1\"";

        public const string @ref = "\"ref\"";

        public const string rem_cap1 = "\"rem-cap1\"";

        public const string capital2 = "\"capital2\"";

        public const string int_redemp2 = "\"int-redemp2\"";

        public const string interest2 = "\"interest2\"";

        public const string redemp2 = "\"redemp2\"";

        public const string rem_cap2 = "\"rem-cap2\"";

        public const string diff = "\"diff\"";
    }
}
