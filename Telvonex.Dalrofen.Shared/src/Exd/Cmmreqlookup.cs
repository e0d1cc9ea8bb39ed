/*
 * Maps a PUB.cmmreqlookup row to a class with one property per column, joining requisition fields
 * with order and invoice fields in a single row. The nested Columns class gives each column's
 * double-quoted, hyphenated name under the matching property name. Strings default to empty, dates
 * to DateTime.MinValue, and numbers to zero.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.cmmreqlookup", "exd", Description = "Requisition lookup. (Temporary table for requisitions for PromunFX SCM)")]
    internal class Cmmreqlookup
    {
        public string tty { get; set; } = string.Empty;
        public string req_type { get; set; } = string.Empty;
        public int req_no { get; set; }
        public DateTime req_date { get; set; } = DateTime.MinValue;
        public string req_descr { get; set; } = string.Empty;
        public string req_auth_no { get; set; } = string.Empty;
        public string req_status { get; set; } = string.Empty;
        public int quo_count { get; set; }
        public string quo_reason { get; set; } = string.Empty;
        public string ord_type { get; set; } = string.Empty;
        /// <summary>
        /// order_no is an int here, matching Cmyamf.order_no and Cmydcf.order_no.
        /// </summary>
        public int order_no { get; set; }
        public DateTime ord_date { get; set; } = DateTime.MinValue;
        public string inv_status { get; set; } = string.Empty;
        public int br_code { get; set; }
        /// <summary>
        /// supplier and supplier_phone are strings here, while Cmyamf.supplier and Cmmreq.supplier
        /// are int, so a value copied across needs conversion.
        /// </summary>
        public string supplier_phone { get; set; } = string.Empty;
        /// <summary>
        /// ord_amt and inv_amt are stored separately; this class does not derive one from the
        /// other.
        /// </summary>
        public decimal ord_amt { get; set; }
        public decimal inv_amt { get; set; }
        public string supplier { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string tty = "\"tty\"";
            public const string req_type = "\"req-type\"";
            public const string req_no = "\"req-no\"";
            public const string req_date = "\"req-date\"";
            public const string req_descr = "\"req-descr\"";
            public const string req_auth_no = "\"req-auth-no\"";
            public const string req_status = "\"req-status\"";
            public const string quo_count = "\"quo-count\"";
            public const string quo_reason = "\"quo-reason\"";
            public const string ord_type = "\"ord-type\"";
            public const string order_no = "\"order-no\"";
            public const string ord_date = "\"ord-date\"";
            public const string inv_status = "\"inv-status\"";
            public const string br_code = "\"br-code\"";
            public const string ord_amt = "\"ord-amt\"";
            public const string inv_amt = "\"inv-amt\"";
            /// <summary>
            /// supplier_phone comes after inv_amt among the constants, unlike its place among the
            /// properties.
            /// </summary>
            public const string supplier_phone = "\"supplier-phone\"";
            public const string supplier = "\"supplier\"";
        }
    }
}
