/*
 * Maps PUB.paywaf rows: the ints code and category, a description, and a semicolon-separated line
 * string that lineValues turns into integers. Columns quotes each column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// paywaf. (Work area table for Skills Audit)
/// </summary>
[TableMetadata("PUB.paywaf", schema: "hrs", Description = "paywaf. (Work area table for Skills Audit)")]
internal class Paywaf
{
    public int code { get; set; } = 0;

    public string description { get; set; } = string.Empty;

    public int category { get; set; } = 0;

    public string line { get; set; } = string.Empty;

    /// <summary>
    /// Built anew on each read, and a null or empty line gives an empty list. " 7 ;x;-2" gives [7,
    /// 0, -2], because int.TryParse accepts surrounding spaces and a sign but rejects other text.
    /// </summary>
    public List<int> lineValues =>
        !string.IsNullOrEmpty(line)
            ? line.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : (int.TryParse(s, out var val) ? val : 0))
                .ToList()
            : new List<int>();

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string description = "\"description\"";
        public const string category = "\"category\"";
        public const string line = "\"line\"";
    }
}
