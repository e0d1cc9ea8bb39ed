/*
 * Maps a PUB.crdact row, an int active value and its description, with Columns giving both column
 * names double-quoted; Crdamf.active has the same name and type.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.crdact", "exd", Description = "Creditors Active Flag. (Active Control File)")]
    internal class Crdact
    {
        public int active { get; set; }
        public string description { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string active = "\"active\"";
            public const string description = "\"description\"";
        }
    }
}
