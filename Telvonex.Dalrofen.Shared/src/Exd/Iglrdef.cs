/*
 * Maps a row of PUB.iglrdef to a flat set of properties: rep_name, int line_no, col_no and row
 * positions, a description, and many short-named strings. Every string defaults to string.Empty
 * and every int to 0, so an unset field cannot be told apart from a stored empty text or zero.
 * Columns holds one quoted name per property, with underscores turned into hyphens where the
 * column uses them.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglrdef", "exd", Description = "General Ledger Report Definition Masterfile. (Report Detail File)")]
    class Iglrdef
    {
        /// <summary>
        /// rep_name, line_no and col_no match fields of the same names in Iglrlin, and rep_name
        /// also appears in Iglrdic; the types agree, one string and two ints.
        /// </summary>
        public string rep_name { get; set; } = string.Empty;
        public int line_no { get; set; }
        public int col_no { get; set; }
        public string description { get; set; } = string.Empty;
        /// <summary>
        /// r_type, val_clear, r_year, sign_rev and print_if are plain strings, and the class does
        /// no checking of what they hold.
        /// </summary>
        public string r_type { get; set; } = string.Empty;
        public string val_clear { get; set; } = string.Empty;
        public string r_year { get; set; } = string.Empty;
        public string sign_rev { get; set; } = string.Empty;
        public string print_if { get; set; } = string.Empty;
        /// <summary>
        /// source1 to source3 come here and source4 to source10 come at the end, so the ten source
        /// fields are not adjacent and code that walks them has to name each one.
        /// </summary>
        public string source1 { get; set; } = string.Empty;
        public string source2 { get; set; } = string.Empty;
        public string source3 { get; set; } = string.Empty;
        public int row { get; set; }
        /// <summary>
        /// Each short-named string from tyc to tyb3 maps to a column of the same name with no
        /// hyphen, so property and column names are identical for them.
        /// </summary>
        public string tyc { get; set; } = string.Empty;
        public string lyc { get; set; } = string.Empty;
        public string tyyb { get; set; } = string.Empty;
        public string lyy { get; set; } = string.Empty;
        public string tyr { get; set; } = string.Empty;
        public string lya2 { get; set; } = string.Empty;
        public string lya3 { get; set; } = string.Empty;
        public string lyb { get; set; } = string.Empty;
        public string lya { get; set; } = string.Empty;
        public string tyb { get; set; } = string.Empty;
        public string tya { get; set; } = string.Empty;
        public string typ { get; set; } = string.Empty;
        public string tyb1 { get; set; } = string.Empty;
        public string tyb2 { get; set; } = string.Empty;
        public string tyb3 { get; set; } = string.Empty;
        /// <summary>
        /// Both underscores become hyphens in the column name.
        /// </summary>
        public string ty_ytd_act { get; set; } = string.Empty;
        public string source4 { get; set; } = string.Empty;
        public string source5 { get; set; } = string.Empty;
        public string source6 { get; set; } = string.Empty;
        public string source7 { get; set; } = string.Empty;
        public string source8 { get; set; } = string.Empty;
        public string source9 { get; set; } = string.Empty;
        public string source10 { get; set; } = string.Empty;

        internal static class Columns
        {
            /// <summary>
            /// The constants follow the property order, so the two lists can be checked against
            /// each other line by line when a column is added.
            /// </summary>
            public const string rep_name = @"""rep-name""";
            public const string line_no = @"""line-no""";
            public const string col_no = @"""col-no""";
            public const string description = @"""description""";
            public const string r_type = @"""r-type""";
            public const string val_clear = @"""val-clear""";
            public const string r_year = @"""r-year""";
            public const string sign_rev = @"""sign-rev""";
            public const string print_if = @"""print-if""";
            public const string source1 = @"""source1""";
            public const string source2 = @"""source2""";
            public const string source3 = @"""source3""";
            public const string row = @"""row""";
            public const string tyc = @"""tyc""";
            public const string lyc = @"""lyc""";
            public const string tyyb = @"""tyyb""";
            public const string lyy = @"""lyy""";
            public const string tyr = @"""tyr""";
            public const string lya2 = @"""lya2""";
            public const string lya3 = @"""lya3""";
            public const string lyb = @"""lyb""";
            public const string lya = @"""lya""";
            public const string tyb = @"""tyb""";
            public const string tya = @"""tya""";
            public const string typ = @"""typ""";
            public const string tyb1 = @"""tyb1""";
            public const string tyb2 = @"""tyb2""";
            public const string tyb3 = @"""tyb3""";
            public const string ty_ytd_act = @"""ty-ytd-act""";
            public const string source4 = @"""source4""";
            public const string source5 = @"""source5""";
            public const string source6 = @"""source6""";
            public const string source7 = @"""source7""";
            public const string source8 = @"""source8""";
            public const string source9 = @"""source9""";
            public const string source10 = @"""source10""";
        }
    }
}
