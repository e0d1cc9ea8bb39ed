/*
 * Maps a row of PUB.iglnam to a decimal acct_no plus surname, initials, four address lines, postal
 * code, phone and remarks. All the strings default to string.Empty, and Columns holds the quoted
 * column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglnam", "exd", Description = "General Ledger Name File")]
    class Iglnam
    {
        /// <summary>
        /// acct_no is decimal, the same type used for account numbers in Iglhds, Iglrlin and
        /// Iglrpf.
        /// </summary>
        public decimal acct_no { get; set; }
        public string surname { get; set; } = string.Empty;
        public string inits { get; set; } = string.Empty;
        /// <summary>
        /// The address is split over four fixed fields, addr1 to addr4, rather than a collection,
        /// and each maps to its own column.
        /// </summary>
        public string addr1 { get; set; } = string.Empty;
        public string addr2 { get; set; } = string.Empty;
        public string addr3 { get; set; } = string.Empty;
        public string addr4 { get; set; } = string.Empty;
        public string pcode { get; set; } = string.Empty;
        public string phone { get; set; } = string.Empty;
        public string remarks { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string acct_no = @"""acct-no""";
            public const string surname = @"""surname""";
            public const string inits = @"""inits""";
            public const string addr1 = @"""addr1""";
            public const string addr2 = @"""addr2""";
            public const string addr3 = @"""addr3""";
            public const string addr4 = @"""addr4""";
            public const string pcode = @"""pcode""";
            public const string phone = @"""phone""";
            public const string remarks = @"""remarks""";
        }
    }
}
