/*
 * Maps rows of PUB.munsbdf, pairing an int suburb with its descr text and an int sb_group; Columns
 * holds the quoted names, with sb_group stored as sb-group.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.munsbdf", "inc",
    Description = "Debtors Suburb Masterfile. (Suburb Description File)")]
internal class Munsbdf
{
    public int suburb { get; set; }
    public string descr { get; set; } = string.Empty;
    public int sb_group { get; set; }

    internal static class Columns
    {
        public const string suburb = "\"suburb\"";
        public const string descr = "\"descr\"";
        public const string sb_group = "\"sb-group\"";
    }
}
