/*
 * Maps PUB.payrdf rows of string fields. Its item_code column can hold several entries separated
 * by semicolons, and item_codeValues exposes them as a list. Columns quotes each hyphenated column
 * name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Payroll report description file
/// </summary>
[TableMetadata("PUB.payrdf", schema: "hrs", Description = "Payroll report description file")]
internal class Payrdf
{
    public string report { get; set; } = string.Empty;

    public string rpt_head { get; set; } = string.Empty;

    public string col_head { get; set; } = string.Empty;

    public string item_code { get; set; } = string.Empty;

    /// <summary>
    /// Rebuilt from item_code on every read, so editing the returned list never changes item_code.
    /// "A; ;?;B" gives [A, empty, empty, B]: only truly empty segments are dropped, blank or ?
    /// segments become empty strings, and untrimmed text such as " B" stays as it is.
    /// </summary>
    public List<string> item_codeValues =>
        !string.IsNullOrEmpty(item_code)
            ? item_code.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? string.Empty : s)
                .ToList()
            : new List<string>();

    internal static class Columns
    {
        public const string report = "\"report\"";
        public const string rpt_head = "\"rpt-head\"";
        public const string col_head = "\"col-head\"";
        public const string item_code = "\"item-code\"";
    }
}
