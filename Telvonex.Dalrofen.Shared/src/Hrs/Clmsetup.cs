/*
 * Holds one claims setup row of PUB.clmsetup, an int br_code and an ord_type string, with quoted
 * column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.clmsetup", "hrs", Description = "Claims Setup Masterfile")]
internal class Clmsetup
{
    public int br_code { get; set; }
    public string ord_type { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string ord_type = "\"ord-type\"";
        public const string br_code = "\"br-code\"";
    }
}
