/*
 * Maps a row of PUB.igline, whose keys carry an ine prefix, to strings defaulting to string.Empty
 * and ints defaulting to 0. Columns holds the quoted, hyphenated column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.igline", "exd", Description = "Income And Xpenditure")]
    class Igline
    {
        public string ine_ie { get; set; } = string.Empty;
        public int ine_line { get; set; }
        public int ine_main { get; set; }
        public int ine_sub { get; set; }
        public string descript { get; set; } = string.Empty;
        public string col_desc1 { get; set; } = string.Empty;
        public string col_desc2 { get; set; } = string.Empty;

        internal static class Columns
        {
            /// <summary>
            /// Every underscore in a property name becomes a hyphen in its column name here, so
            /// ine_ie maps to "ine-ie".
            /// </summary>
            public const string ine_ie = @"""ine-ie""";
            public const string ine_line = @"""ine-line""";
            public const string ine_main = @"""ine-main""";
            public const string ine_sub = @"""ine-sub""";
            public const string descript = @"""descript""";
            public const string col_desc1 = @"""col-desc1""";
            public const string col_desc2 = @"""col-desc2""";
        }
    }
}
