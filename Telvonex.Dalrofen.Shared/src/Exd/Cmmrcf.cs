/*
 * Maps a PUB.cmmrcf row to a plain property bag, with a nested Columns class supplying each column
 * name as a double-quoted identifier under the matching property name. Numeric fields default to
 * zero and strings to empty, so an unset field reads the same as a stored zero or empty value. The
 * class does no calculation or validation, so related values such as qty, amt and unit_cost are
 * stored exactly as given.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.cmmrcf", "exd", Description = "Requesitions line. ( )")]
    internal class Cmmrcf
    {
        public int company { get; set; }
        public int req_no { get; set; }
        public int seq_no { get; set; }
        public int whse { get; set; }
        public string stk_code { get; set; } = string.Empty;
        /// <summary>
        /// An int, so this column cannot hold fractional quantities, while amt and unit_cost are
        /// decimal.
        /// </summary>
        public int qty { get; set; }
        public decimal amt { get; set; }
        public string description { get; set; } = string.Empty;
        public string alloc { get; set; } = string.Empty;
        /// <summary>
        /// Decimal here, as in Cmydcf.gl_acct and Crdacf.gl_acct; Crdacf also has a separate string
        /// gl_acc, so the two must not be mixed up.
        /// </summary>
        public decimal gl_acct { get; set; }
        public decimal unit_cost { get; set; }
        public string req_type { get; set; } = string.Empty;
        /// <summary>
        /// These seven strings (nproject through nitem) also appear with the same names on Cmydcf
        /// and Crdacf.
        /// </summary>
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        /// <summary>
        /// The currency trio maps to column names that keep underscores, unlike the hyphenated
        /// names around them.
        /// </summary>
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; }
        public decimal curr_amount { get; set; }

        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string req_no = "\"req-no\"";
            public const string seq_no = "\"seq-no\"";
            public const string whse = "\"whse\"";
            public const string stk_code = "\"stk-code\"";
            public const string qty = "\"qty\"";
            public const string amt = "\"amt\"";
            public const string description = "\"description\"";
            public const string alloc = "\"alloc\"";
            public const string gl_acct = "\"gl-acct\"";
            public const string unit_cost = "\"unit-cost\"";
            public const string req_type = "\"req-type\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            /// <summary>
            /// These three column names use underscores, so they cannot be derived by replacing
            /// underscores with hyphens as for the other columns.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
