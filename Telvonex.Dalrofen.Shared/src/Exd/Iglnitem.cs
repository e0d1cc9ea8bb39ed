/*
 * Maps a row of PUB.iglnitem to an int item with fin_type, description, desc_afr, acct_type and
 * pers_add, with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglnitem", "exd", Description = "General Ledger Item Masterfile. (General Ledger Items)")]
    class Iglnitem
    {
        public string fin_type { get; set; } = string.Empty;
        public int item { get; set; }
        public string description { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
        /// <summary>
        /// acct_type and pers_add are ints that default to 0, which cannot be told apart from a
        /// stored 0.
        /// </summary>
        public int acct_type { get; set; }
        public int pers_add { get; set; }

        internal static class Columns
        {
            public const string fin_type = @"""fin-type""";
            public const string item = @"""item""";
            public const string description = @"""description""";
            public const string desc_afr = @"""desc-afr""";
            public const string acct_type = @"""acct-type""";
            public const string pers_add = @"""pers-add""";
        }
    }
}
