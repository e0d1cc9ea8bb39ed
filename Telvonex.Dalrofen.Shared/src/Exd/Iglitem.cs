/*
 * Maps a row of PUB.iglitem to an int item number, texts defaulting to string.Empty, decimal cpi
 * and exch_rate values and an int vote_no. The quoted column names sit in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglitem", "exd", Description = "General Ledger Item Masterfile. (General Ledger Items)")]
    class Iglitem
    {
        public int item { get; set; }
        public string description { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
        /// <summary>
        /// cpi and exch_rate are decimal, not double, so values read into them keep exact decimal
        /// digits.
        /// </summary>
        public decimal cpi { get; set; }
        public string template { get; set; } = string.Empty;
        public decimal exch_rate { get; set; }
        public int vote_no { get; set; }

        internal static class Columns
        {
            public const string item = @"""item""";
            public const string description = @"""description""";
            public const string desc_afr = @"""desc-afr""";
            public const string cpi = @"""cpi""";
            public const string exch_rate = @"""exch-rate""";
            public const string template = @"""template""";
            public const string vote_no = @"""vote-no""";
        }
    }
}
