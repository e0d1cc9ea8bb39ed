/*
 * Maps PUB.payvpost rows as three strings, occupation, code and alt_occup, all defaulting to
 * empty, with Columns giving their quoted names such as alt-occup.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Valid post descriptions
/// </summary>
[TableMetadata("PUB.payvpost", schema: "hrs", Description = "Valid post descriptions")]
internal class Payvpost
{
    public string occupation { get; set; } = string.Empty;

    public string code { get; set; } = string.Empty;

    public string alt_occup { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string occupation = "\"occupation\"";
        public const string code = "\"code\"";
        public const string alt_occup = "\"alt-occup\"";
    }
}
