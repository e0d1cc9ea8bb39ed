/*
 * Maps PUB.payscale rows and turns four semicolon-separated string columns into typed lists:
 * sc_notch, notch and old_notch become decimals, and effective_date becomes dates.
 * System.Globalization is imported for the invariant culture used in the decimal parsing. Each
 * list property is recomputed from its string on every read and never writes back, so changes must
 * go through the string properties. Columns gives the quoted hyphenated name of each column.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Salary Scales
/// </summary>
[TableMetadata("PUB.payscale", schema: "hrs", Description = "Salary Scales")]
internal class Payscale
{
    public int category { get; set; } = 0;

    public decimal sc_lservice { get; set; } = 0;

    public decimal sc_maximum { get; set; } = 0;

    public decimal sc_minimum { get; set; } = 0;

    public DateTime sc_dat_chg { get; set; } = DateTime.MinValue;

    public string sc_id_chg { get; set; } = string.Empty;

    public string scale { get; set; } = string.Empty;

    public decimal sc_transport { get; set; } = 0;

    public string sc_notch { get; set; } = string.Empty;

    public string notch { get; set; } = string.Empty;

    public string old_notch { get; set; } = string.Empty;

    public string effective_date { get; set; } = string.Empty;

    /// <summary>
    /// Parsed with decimal.TryParse under the invariant culture, so the decimal separator is a
    /// dot. "?", blank, or unparsable entries become 0 and empty slots are dropped:
    /// "100.50;?;abc" gives [100.50, 0, 0].
    /// </summary>
    public List<decimal> sc_notchValues =>
        !string.IsNullOrEmpty(sc_notch)
            ? sc_notch.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m))
                .ToList()
            : new List<decimal>();

    /// <summary>
    /// Parsed the same way as sc_notchValues. Because NumberStyles.Number accepts thousands
    /// separators and a sign, "1,250.75;-3" gives [1250.75, -3].
    /// </summary>
    public List<decimal> notchValues =>
        !string.IsNullOrEmpty(notch)
            ? notch.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m))
                .ToList()
            : new List<decimal>();

    /// <summary>
    /// Uses the same parsing for old_notch. Each string is split on its own, so this list's length
    /// need not match notchValues.
    /// </summary>
    public List<decimal> old_notchValues =>
        !string.IsNullOrEmpty(old_notch)
            ? old_notch.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m))
                .ToList()
            : new List<decimal>();

    /// <summary>
    /// Unlike the decimal lists, DateTime.TryParse here takes no culture argument, so the current
    /// culture decides the order of day and month. ?, blank and unparsable entries become
    /// DateTime.MinValue.
    /// </summary>
    public List<DateTime> effective_dateValues =>
        !string.IsNullOrEmpty(effective_date)
            ? effective_date.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? DateTime.MinValue : (DateTime.TryParse(s, out var val) ? val : DateTime.MinValue))
                .ToList()
            : new List<DateTime>();

    internal static class Columns
    {
        public const string category = "\"category\"";
        public const string sc_dat_chg = "\"sc-dat-chg\"";
        public const string sc_id_chg = "\"sc-id-chg\"";
        public const string sc_lservice = "\"sc-lservice\"";
        public const string sc_maximum = "\"sc-maximum\"";
        public const string sc_minimum = "\"sc-minimum\"";
        public const string scale = "\"scale\"";
        public const string sc_transport = "\"sc-transport\"";
        public const string sc_notch = "\"sc-notch\"";
        public const string notch = "\"notch\"";
        public const string old_notch = "\"old-notch\"";
        public const string effective_date = "\"effective-date\"";
    }
}
