/*
 * Maps a PUB.crdaddr row to a class with one property per column, and the Columns class gives each
 * double-quoted, hyphenated column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.crdaddr", "exd", Description = "Creditors Extended Address File")]
    internal class Crdaddr
    {
        /// <summary>
        /// Decimal, matching Crdamf.qpf_no, while addr_type is an int matching Crdadt.addr_type.
        /// </summary>
        public decimal qpf_no { get; set; }
        public int addr_type { get; set; }
        public string addr1 { get; set; } = string.Empty;
        public string addr2 { get; set; } = string.Empty;
        public string addr3 { get; set; } = string.Empty;
        public string postcode { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string qpf_no = "\"qpf-no\"";
            public const string addr_type = "\"addr-type\"";
            public const string addr1 = "\"addr1\"";
            public const string addr2 = "\"addr2\"";
            public const string addr3 = "\"addr3\"";
            public const string postcode = "\"postcode\"";
        }
    }
}
