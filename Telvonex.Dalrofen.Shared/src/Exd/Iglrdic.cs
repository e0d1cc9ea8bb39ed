/*
 * Maps a row of PUB.iglrdic to a rep_name with heading, title, type and tab texts, an int rep_cols
 * and seven rep_yy strings. Columns holds the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Generic;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglrdic", "exd", Description = "General Ledger Report Dictionary. (Report Dictionary)")]
    class Iglrdic
    {
        /// <summary>
        /// rep_name is the same string field that Iglrdef and Iglrlin carry.
        /// </summary>
        public string rep_name { get; set; } = string.Empty;
        public string rep_heading { get; set; } = string.Empty;
        /// <summary>
        /// rep_cols is the only numeric field and reads 0 until set.
        /// </summary>
        public int rep_cols { get; set; }
        public string rep_head1 { get; set; } = string.Empty;
        public string rep_title { get; set; } = string.Empty;
        public string rep_head2 { get; set; } = string.Empty;
        public string rep_type { get; set; } = string.Empty;
        public string rep_tab { get; set; } = string.Empty;
        /// <summary>
        /// The seven rep_yy fields are separate strings: rep_yy_1 to rep_yy_3, rep_yy_plus_1 to
        /// rep_yy_plus_3, and rep_yy, which is declared last although it is the base name.
        /// </summary>
        public string rep_yy_1 { get; set; } = string.Empty;
        public string rep_yy_2 { get; set; } = string.Empty;
        public string rep_yy_3 { get; set; } = string.Empty;
        public string rep_yy_plus_1 { get; set; } = string.Empty;
        public string rep_yy_plus_2 { get; set; } = string.Empty;
        public string rep_yy_plus_3 { get; set; } = string.Empty;
        public string rep_yy { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string rep_name = @"""rep-name""";
            public const string rep_heading = @"""rep-heading""";
            public const string rep_cols = @"""rep-cols""";
            public const string rep_head1 = @"""rep-head1""";
            public const string rep_title = @"""rep-title""";
            public const string rep_head2 = @"""rep-head2""";
            public const string rep_type = @"""rep-type""";
            public const string rep_tab = @"""rep-tab""";
            public const string rep_yy_1 = @"""rep-yy-1""";
            public const string rep_yy_2 = @"""rep-yy-2""";
            public const string rep_yy_3 = @"""rep-yy-3""";
            /// <summary>
            /// Every underscore becomes a hyphen here, so rep_yy_plus_1 maps to "rep-yy-plus-1".
            /// </summary>
            public const string rep_yy_plus_1 = @"""rep-yy-plus-1""";
            public const string rep_yy_plus_2 = @"""rep-yy-plus-2""";
            public const string rep_yy_plus_3 = @"""rep-yy-plus-3""";
            public const string rep_yy = @"""rep-yy""";
        }
    }
}
