/*
 * Maps PUB.paysaf rows with an int code, a description, and a semicolon-separated line field that
 * lineValues turns into integers. Columns quotes each column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// paysaf. (Skills area table for skills audit)
/// </summary>
[TableMetadata("PUB.paysaf", schema: "hrs", Description = "paysaf. (Skills area table for skills audit)")]
internal class Paysaf
{
    public int code { get; set; } = 0;

    public string description { get; set; } = string.Empty;

    public string line { get; set; } = string.Empty;

    /// <summary>
    /// The int.TryParse overload here uses the current culture and integer style, so "3;12.5;?"
    /// gives [3, 0, 0]: a decimal point, an out-of-range number, a blank entry and ? all become 0.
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
        public const string line = "\"line\"";
    }
}
