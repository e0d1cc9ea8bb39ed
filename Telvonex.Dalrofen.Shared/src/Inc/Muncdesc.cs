/*
 * Maps one row of the PUB.muncdesc table onto a class with settable properties, and gives each
 * column a quoted name constant in the nested Columns class. Three columns are stored as
 * semicolon-separated text. Each of those has a read-only companion that parses the text into a
 * list of decimals on every read, and all three use the same rules.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// The attribute links the class to PUB.muncdesc in the "inc" group, which is also the last
/// namespace segment.
/// </summary>
[TableMetadata("PUB.muncdesc", "inc", Description = "Debtors Consumer Type Masterfile. (Consumer Description File)")]
internal class Muncdesc
{
    public string des_eng { get; set; } = string.Empty;
    public string des_afr { get; set; } = string.Empty;
    public int type { get; set; }
    /// <summary>
    /// This is the raw semicolon-separated text. ov_int_rateValues is computed from it and never
    /// writes back, so changes must be made to this string and not to the returned list.
    /// </summary>
    public string ov_int_rate { get; set; } = string.Empty;

    /// <summary>
    /// Empty parts are dropped by the split, so "1.5;;2" gives two values, while "?" or an
    /// unparsable part becomes 0 and keeps its place. Parsing uses the invariant culture.
    /// </summary>
    public List<decimal> ov_int_rateValues => string.IsNullOrEmpty(ov_int_rate) ? [] : ov_int_rate.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var result) ? result : 0m)
                                                .ToList();
    public string coll_rate { get; set; } = string.Empty;
    /// <summary>
    /// Parsing follows ov_int_rateValues. For "2,500.5;?;abc" the result is [2500.5, 0, 0], because
    /// NumberStyles.Number accepts the comma as a thousands separator under the invariant culture
    /// and "abc" fails to parse. Each read builds a new list.
    /// </summary>
    public List<decimal> coll_rateValues => string.IsNullOrEmpty(coll_rate) ? [] : coll_rate.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var result) ? result : 0m)
                                                .ToList();
    public string cutoff_limit { get; set; } = string.Empty;
    /// <summary>
    /// The rules are the same again. A whitespace-only part such as " " is not empty, so
    /// RemoveEmptyEntries keeps it, and the IsNullOrWhiteSpace check then turns it into 0.
    /// </summary>
    public List<decimal> cutoff_limitValues => string.IsNullOrEmpty(cutoff_limit) ? [] : cutoff_limit.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var result) ? result : 0m)
                                                .ToList();

    public string row { get; set; } = string.Empty;

    /// <summary>
    /// Each constant holds the column name with hyphens where the property has underscores, wrapped
    /// in double quotes that are part of the string value. For example, des_eng holds "des-eng"
    /// with its quotes.
    /// </summary>
    internal static class Columns
    {
        public const string type = "\"type\"";
        public const string des_eng = "\"des-eng\"";
        public const string des_afr = "\"des-afr\"";
        public const string ov_int_rate = "\"ov-int-rate\"";
        public const string coll_rate = "\"coll-rate\"";
        public const string cutoff_limit = "\"cutoff-limit\"";
        public const string row = "\"row\"";
    }
}
