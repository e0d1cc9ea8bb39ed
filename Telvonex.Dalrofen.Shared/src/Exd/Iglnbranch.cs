/*
 * Maps a row of PUB.iglnbranch to an int branch with description and desc_afr texts, a fin_type
 * string and an int acct_type, with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglnbranch", "exd", Description = "General Ledger Branch Masterfile. (Branch Master File)")]
    class Iglnbranch
    {
        public string fin_type { get; set; } = string.Empty;
        /// <summary>
        /// branch is an int here and in Iglnotes, so the two compare without conversion.
        /// </summary>
        public int branch { get; set; }
        public string description { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
        public int acct_type { get; set; }

        internal static class Columns
        {
            public const string fin_type = @"""fin-type""";
            public const string branch = @"""branch""";
            public const string description = @"""description""";
            public const string desc_afr = @"""desc-afr""";
            public const string acct_type = @"""acct-type""";
        }
    }
}
