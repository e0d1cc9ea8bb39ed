/*
 * Maps PUB.payrdf2 rows: the strings report, report_head, col_head and item_code, plus an int
 * col_num. The semicolon-separated item_code is split into a list by item_codeValues, and Columns
 * holds the quoted, hyphenated names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Payroll report description file -
/// </summary>
[TableMetadata("PUB.payrdf2", schema: "hrs", Description = "Payroll report description file -")]
internal class Payrdf2
{
    public string report { get; set; } = string.Empty;

    public string report_head { get; set; } = string.Empty;

    public int col_num { get; set; } = 0;

    public string col_head { get; set; } = string.Empty;

    public string item_code { get; set; } = string.Empty;

    /// <summary>
    /// A lone "?" gives a one-element list holding an empty string, while an empty item_code gives
    /// an empty list, so callers cannot treat the two as the same. The list is rebuilt on every
    /// read.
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
        public const string report_head = "\"report-head\"";
        public const string col_num = "\"col-num\"";
        public const string col_head = "\"col-head\"";
        public const string item_code = "\"item-code\"";
    }
}
