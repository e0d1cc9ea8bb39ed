/*
 * Maps PUB.payrdf1 rows of four strings. The semicolon-separated item_code is also exposed as a
 * list through item_codeValues, and Columns gives the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Report file - 15 cols
/// </summary>
[TableMetadata("PUB.payrdf1", schema: "hrs", Description = "Report file - 15 cols")]
internal class Payrdf1
{
    public string col_head { get; set; } = string.Empty;

    public string item_code { get; set; } = string.Empty;

    public string report { get; set; } = string.Empty;

    public string rpt_head { get; set; } = string.Empty;

    /// <summary>
    /// Computed fresh on each access: the text is split at ';', empty pieces are discarded, and
    /// whitespace-only or ? pieces become empty strings, so "X;;?" yields [X, empty]. A null or
    /// empty item_code yields an empty list.
    /// </summary>
    public List<string> item_codeValues =>
        !string.IsNullOrEmpty(item_code)
            ? item_code.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? string.Empty : s)
                .ToList()
            : new List<string>();

    internal static class Columns
    {
        public const string col_head = "\"col-head\"";
        public const string item_code = "\"item-code\"";
        public const string report = "\"report\"";
        public const string rpt_head = "\"rpt-head\"";
    }
}
