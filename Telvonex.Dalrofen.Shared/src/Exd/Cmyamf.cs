/*
 * Maps a PUB.cmyamf order header row to a settable property bag, with a nested Columns class
 * giving each column's double-quoted, hyphenated name under the matching property name. Its
 * order_year and order_no pair share names and int types with the same fields on Cmydcf. Defaults
 * are empty strings, DateTime.MinValue for dates, zero for numbers and false for printed.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.cmyamf", "exd", Description = "Future Order Masterfile. (Future Orders Header Records)")]
    internal class Cmyamf
    {
        /// <summary>
        /// order_year and order_no are both ints; Cmydcf carries the same two fields.
        /// </summary>
        public int order_year { get; set; }
        public int order_no { get; set; }
        public int supplier { get; set; }
        /// <summary>
        /// ord_date, capt_date and deliv_date all start at DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ord_date { get; set; } = DateTime.MinValue;
        public string ord_desc { get; set; } = string.Empty;
        public string ord_type { get; set; } = string.Empty;
        public string inv_status { get; set; } = string.Empty;
        public int company { get; set; }
        public int br_code { get; set; }
        public string pass_code { get; set; } = string.Empty;
        public string comments { get; set; } = string.Empty;
        public string contact { get; set; } = string.Empty;
        public string fax_no { get; set; } = string.Empty;
        public string capt_code { get; set; } = string.Empty;
        public string auth_code { get; set; } = string.Empty;
        public DateTime capt_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// The capture time is a separate string, not part of the capt_date DateTime, so a full
        /// timestamp needs both fields.
        /// </summary>
        public string capt_time { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to false, so an unset header reads as not printed.
        /// </summary>
        public bool printed { get; set; }
        public DateTime deliv_date { get; set; } = DateTime.MinValue;
        public string pr_type { get; set; } = string.Empty;
        /// <summary>
        /// req_type and req_no share names and types with Cmmreq, while ten_reference matches
        /// Cmmreq.ten_reference.
        /// </summary>
        public string req_type { get; set; } = string.Empty;
        public int req_no { get; set; }
        public string ten_type { get; set; } = string.Empty;
        public string ten_reference { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string order_year = "\"order-year\"";
            public const string order_no = "\"order-no\"";
            public const string supplier = "\"supplier\"";
            public const string ord_date = "\"ord-date\"";
            public const string ord_desc = "\"ord-desc\"";
            public const string ord_type = "\"ord-type\"";
            public const string inv_status = "\"inv-status\"";
            public const string company = "\"company\"";
            public const string br_code = "\"br-code\"";
            public const string pass_code = "\"pass-code\"";
            public const string comments = "\"comments\"";
            public const string contact = "\"contact\"";
            public const string fax_no = "\"fax-no\"";
            public const string capt_code = "\"capt-code\"";
            public const string auth_code = "\"auth-code\"";
            public const string capt_date = "\"capt-date\"";
            public const string capt_time = "\"capt-time\"";
            public const string printed = "\"printed\"";
            public const string deliv_date = "\"deliv-date\"";
            public const string pr_type = "\"pr-type\"";
            public const string req_type = "\"req-type\"";
            public const string req_no = "\"req-no\"";
            public const string ten_type = "\"ten-type\"";
            public const string ten_reference = "\"ten-reference\"";
        }
    }
}
