/*
 * Represents one row of PUB.payict in the hrs group: an int cat and its description, with Columns
 * supplying the two quoted column identifiers.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payict", "hrs", Description = "Item category file")]
internal class Payict
{
    public int cat { get; set; }
    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string cat = "\"cat\"";
        public const string description = "\"description\"";
    }

}
