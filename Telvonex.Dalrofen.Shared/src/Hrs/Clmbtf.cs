/*
 * Holds one row of PUB.clmbtf, a base_type string and its description, with the quoted column
 * names base-type and description in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.clmbtf", "hrs", Description = "Claim Base Type NOT USED")]
internal class Clmbtf
{
    public string base_type { get; set; } = string.Empty;
    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string base_type = "\"base-type\"";
        public const string description = "\"description\"";
    }
}
