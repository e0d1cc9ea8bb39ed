/*
 * Maps one row of the PUB.cmmqdf table to an object with one settable property per column, named
 * with underscores. The nested Columns class holds the real column name for each property, wrapped
 * in double quotes, which is the standard SQL way to quote an identifier that contains a hyphen.
 * Callers pair a property with the Columns constant of the same name. Every string property starts
 * as an empty string and every date as DateTime.MinValue, so a new instance has no null members.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.cmmqdf", "exd", Description = "Quote Detail Line")]
    internal class Cmmqdf
    {
        /// <summary>
        /// Has the same name and decimal type as Cmmqmf.qmf_no, so values move between the two
        /// classes without conversion.
        /// </summary>
        public decimal qmf_no { get; set; }
        public string qdf_type { get; set; } = string.Empty;
        public int seq_no { get; set; }
        /// <summary>
        /// Holds DateTime.MinValue until set, never null, so code checking for a missing date must
        /// compare against that value.
        /// </summary>
        public DateTime qdf_date { get; set; } = DateTime.MinValue;
        public string qdf_file_ref { get; set; } = string.Empty;
        public int br_code { get; set; }
        public string reason { get; set; } = string.Empty;
        public int account { get; set; }
        /// <summary>
        /// A bool defaults to false, so an unset value cannot be told apart from a stored false.
        /// </summary>
        public bool app_or_crd { get; set; }
        public string qdf_status { get; set; } = string.Empty;
        public string ord_type { get; set; } = string.Empty;
        public decimal qdf_amt { get; set; }
        public string stk_code { get; set; } = string.Empty;
        public decimal qdf_qty { get; set; }
        public string supp_ref { get; set; } = string.Empty;
        public DateTime del_date { get; set; } = DateTime.MinValue;
        public int reason_code { get; set; }
        public string qdf_descr { get; set; } = string.Empty;
        public int order_no { get; set; }
        public int ord_seq { get; set; }
        public int whse { get; set; }
        public string pref_waiv { get; set; } = string.Empty;
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; }
        public decimal curr_amount { get; set; }

        internal static class Columns
        {
            /// <summary>
            /// The constant's text includes both quote marks, eight characters in all, so "SELECT "
            /// + Columns.qmf_no produces SELECT "qmf-no" with no further escaping needed.
            /// </summary>
            public const string qmf_no = "\"qmf-no\"";
            public const string qdf_type = "\"qdf-type\"";
            public const string seq_no = "\"seq-no\"";
            public const string br_code = "\"br-code\"";
            public const string account = "\"account\"";
            public const string app_or_crd = "\"app-or-crd\"";
            /// <summary>
            /// The constants follow a different order from the properties (qdf_descr comes earlier
            /// here), so match them by name, not by position.
            /// </summary>
            public const string qdf_descr = "\"qdf-descr\"";
            public const string qdf_date = "\"qdf-date\"";
            public const string qdf_amt = "\"qdf-amt\"";
            public const string qdf_qty = "\"qdf-qty\"";
            public const string qdf_file_ref = "\"qdf-file-ref\"";
            public const string reason_code = "\"reason-code\"";
            public const string reason = "\"reason\"";
            public const string qdf_status = "\"qdf-status\"";
            public const string ord_type = "\"ord-type\"";
            public const string order_no = "\"order-no\"";
            public const string ord_seq = "\"ord-seq\"";
            public const string whse = "\"whse\"";
            public const string stk_code = "\"stk-code\"";
            public const string supp_ref = "\"supp-ref\"";
            public const string del_date = "\"del-date\"";
            public const string pref_waiv = "\"pref-waiv\"";
            /// <summary>
            /// These last three column names keep underscores, unlike the hyphenated rest, so a
            /// column name cannot be built from a property name just by swapping underscores for
            /// hyphens.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
