/*
 * Maps a PUB.crdadt row, an int addr_type and its text descr, with Columns giving both
 * double-quoted column names; Crdaddr.addr_type has the same type.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.crdadt", "exd", Description = "Creditors Address Type")]
    internal class Crdadt
    {
        public int addr_type { get; set; }
        public string descr { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string addr_type = "\"addr-type\"";
            public const string descr = "\"descr\"";
        }
    }
}
