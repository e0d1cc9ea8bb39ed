/*
 * Maps a row of PUB.iglrlin to rep_name, line_no and col_no with a decimal acct_no, with the
 * quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglrlin", "exd", Description = "General Ledger Report Line File. (Report Line Definitions)")]
    class Iglrlin
    {
        public string rep_name { get; set; } = string.Empty;
        public int line_no { get; set; }
        public int col_no { get; set; }
        /// <summary>
        /// acct_no is decimal, matching acct_no in Iglnam and Iglrpf.
        /// </summary>
        public decimal acct_no { get; set; }

        internal static class Columns
        {
            public const string rep_name = @"""rep-name""";
            public const string line_no = @"""line-no""";
            public const string col_no = @"""col-no""";
            public const string acct_no = @"""acct-no""";
        }
    }
}
