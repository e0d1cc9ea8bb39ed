/*
 * Holds one row of PUB.paymun: an integer item_code, a prog_name string, the integer asc_icf and a
 * municipal flag, with their quoted, hyphenated column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.paymun", "hrs", Description = "Linked item code")]
    internal class Paymun
    {
        public int item_code { get; set; }
        public string prog_name { get; set; } = string.Empty;
        public int asc_icf { get; set; }
        public bool municipal { get; set; }

        internal static class Columns
        {
            public const string item_code = "\"item-code\"";
            public const string prog_name = "\"prog-name\"";
            public const string asc_icf = "\"asc-icf\"";
            public const string municipal = "\"municipal\"";
        }
    }
}
