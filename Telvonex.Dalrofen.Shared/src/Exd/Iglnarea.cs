/*
 * Maps a row of PUB.iglnarea to an int area with description and desc_afr texts, a fin_type string
 * and an int acct_type. Columns holds the quoted names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglnarea", "exd", Description = "General Ledger Area Masterfile. (Area Master File)")]
    class Iglnarea
    {
        public string fin_type { get; set; } = string.Empty;
        public int area { get; set; }
        public string description { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
        public int acct_type { get; set; }

        internal static class Columns
        {
            /// <summary>
            /// The fin-type, description, desc-afr and acct-type columns recur in Iglnbranch,
            /// Iglnitem, Iglnsvf and Iglnvmf, each beside its own code column.
            /// </summary>
            public const string fin_type = @"""fin-type""";
            public const string area = @"""area""";
            public const string description = @"""description""";
            public const string desc_afr = @"""desc-afr""";
            public const string acct_type = @"""acct-type""";
        }
    }
}
