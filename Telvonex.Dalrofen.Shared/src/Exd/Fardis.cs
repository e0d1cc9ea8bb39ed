/*
 * Maps PUB.Fardis rows of company, code, bar_code and Reason. Columns gives the quoted names, with
 * "Reason" kept capitalised.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Indicator for Disposal. (Table to Mark Assets loaded for Disposals )
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.Fardis", "exd", Description = @"Indicator for Disposal. (Table to Mark Assets loaded for Disposals )")]
internal class Fardis
{
    public int company { get; set; }

    /// <summary>
    /// Assigning this decimal code to an int property such as Fardesc.code needs an explicit cast.
    /// That cast drops any fraction and throws OverflowException outside int's range.
    /// </summary>
    public decimal code { get; set; }

    public string bar_code { get; set; } = string.Empty;

    public string Reason { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string company = @"""company""";

        public const string code = @"""code""";

        public const string bar_code = @"""bar-code""";

        public const string Reason = @"""Reason""";
    }
}
