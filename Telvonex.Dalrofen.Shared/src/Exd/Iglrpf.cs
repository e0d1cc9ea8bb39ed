/*
 * Maps a row of PUB.iglrpf to a report_id with an int rpf_seq, an action string, decimal acct_no
 * and acct_no_to, layout strings and ints, a company and two bools. Columns holds the quoted
 * names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglrpf", "exd", Description = "Report Parameter File")]
    class Iglrpf
    {
        public string report_id { get; set; } = string.Empty;
        public int rpf_seq { get; set; }
        public string rpf_action { get; set; } = string.Empty;
        public decimal acct_no { get; set; }
        public string rpf_register { get; set; } = string.Empty;
        public int rpf_indent { get; set; }
        public string rpf_skip { get; set; } = string.Empty;
        public string rpf_uline { get; set; } = string.Empty;
        public int company { get; set; }
        /// <summary>
        /// The column is "acct-no-to"; like acct_no, the property is decimal and reads 0 until set.
        /// </summary>
        public decimal acct_no_to { get; set; }
        public string descr { get; set; } = string.Empty;
        /// <summary>
        /// rpf_change_sign and rpf_inc_op_bal are bools that default to false, so an unset instance
        /// has both off.
        /// </summary>
        public bool rpf_change_sign { get; set; }
        public bool rpf_inc_op_bal { get; set; }

        internal static class Columns
        {
            public const string report_id = @"""report-id""";
            public const string rpf_seq = @"""rpf-seq""";
            public const string rpf_action = @"""rpf-action""";
            public const string acct_no = @"""acct-no""";
            public const string rpf_register = @"""rpf-register""";
            public const string rpf_indent = @"""rpf-indent""";
            public const string rpf_skip = @"""rpf-skip""";
            public const string rpf_uline = @"""rpf-uline""";
            public const string company = @"""company""";
            public const string acct_no_to = @"""acct-no-to""";
            public const string descr = @"""descr""";
            public const string rpf_change_sign = @"""rpf-change-sign""";
            public const string rpf_inc_op_bal = @"""rpf-inc-op-bal""";
        }
    }
}
