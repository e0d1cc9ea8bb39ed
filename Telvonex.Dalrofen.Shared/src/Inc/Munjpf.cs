/*
 * Maps one row of PUB.munjpf, a journal type record, to properties, with the nested Columns class
 * giving each column's double-quoted database name.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munjpf", "inc", Description = "Debtors Journal Type Masterfile. (Journal Parameter File)")]
    internal class Munjpf
    {
        public int type { get; set; }

        public string descrip { get; set; } = string.Empty;

        /// <summary>
        /// Text column that defaults to an empty string, so it is never null on a new object.
        /// </summary>
        public string dr_or_cr { get; set; } = string.Empty;

        public int dt { get; set; }

        public string bal_grp { get; set; } = string.Empty;

        public string upd_order { get; set; } = string.Empty;

        public bool oldest_first { get; set; }

        public bool sund_db { get; set; }

        public decimal gl_acc { get; set; }

        public int dr_alloc_index { get; set; }

        /// <summary>
        /// Property names use underscores where the database names use hyphens, so dr_or_cr maps to
        /// "dr-or-cr". The quotes keep those hyphenated names valid as SQL identifiers.
        /// </summary>
        internal static class Columns
        {
            public const string type = "\"type\"";
            public const string descrip = "\"descrip\"";
            public const string dr_or_cr = "\"dr-or-cr\"";
            public const string dt = "\"dt\"";
            public const string bal_grp = "\"bal-grp\"";
            public const string upd_order = "\"upd-order\"";
            public const string oldest_first = "\"oldest-first\"";
            public const string sund_db = "\"sund-db\"";
            public const string gl_acc = "\"gl-acc\"";
            public const string dr_alloc_index = "\"dr-alloc-index\"";
        }
    }
}
