/*
 * Maps PUB.payssc rows with an int scale and category, a decimal lservice, and a
 * semicolon-separated notch string. notchValues exposes notch as decimals parsed under the
 * invariant culture. Columns supplies the quoted column names.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Salary Scale File
/// </summary>
[TableMetadata("PUB.payssc", schema: "hrs", Description = "Salary Scale File")]
internal class Payssc
{
    public int scale { get; set; } = 0;

    /// <summary>
    /// Only this stored text persists; notchValues rebuilds its list from it on each read. Under
    /// the invariant culture a comma is a thousands separator, so "2,5" reads as 25, not 2.5.
    /// </summary>
    public string notch { get; set; } = string.Empty;

    public int category { get; set; } = 0;

    public decimal lservice { get; set; } = 0;

    /// <summary>
    /// Invariant-culture decimal.TryParse; "?", blank, or bad entries become 0 and empty slots are
    /// skipped. "1;;2;?" gives [1, 2, 0].
    /// </summary>
    public List<decimal> notchValues =>
        !string.IsNullOrEmpty(notch)
            ? notch.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m))
                .ToList()
            : new List<decimal>();

    internal static class Columns
    {
        public const string scale = "\"scale\"";
        public const string notch = "\"notch\"";
        public const string category = "\"category\"";
        public const string lservice = "\"lservice\"";
    }
}
