/*
 * Maps a row of PUB.iglnsvf to an int sub_vote_no with fin_type, description, desc_afr and
 * acct_type, and keeps the quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglnsvf", "exd", Description = "General Ledger Sub-Vote Masterfile. (General Ledger Sub Vote File)")]
    class Iglnsvf
    {
        public string fin_type { get; set; } = string.Empty;
        public int sub_vote_no { get; set; }
        public string description { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
        public int acct_type { get; set; }

        internal static class Columns
        {
            public const string fin_type = @"""fin-type""";
            /// <summary>
            /// Both underscores of sub_vote_no become hyphens in the column name.
            /// </summary>
            public const string sub_vote_no = @"""sub-vote-no""";
            public const string description = @"""description""";
            public const string desc_afr = @"""desc-afr""";
            public const string acct_type = @"""acct-type""";
        }
    }
}
