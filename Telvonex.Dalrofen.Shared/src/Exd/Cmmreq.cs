/*
 * Maps a PUB.cmmreq row to an object whose properties mirror the table's columns, with the nested
 * Columns class holding the matching double-quoted, hyphenated column names under the same
 * identifiers. Strings start empty, dates start at DateTime.MinValue and numbers at zero. The
 * class applies no checks, so each value is stored exactly as set. Its req_no shares its name and
 * int type with the req_no fields of Cmmqmf, Cmmrcf, Cmyamf and Cmmreqlookup.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.cmmreq", "exd", Description = "Requisition Types. (Requisition Descriptions File)")]
    internal class Cmmreq
    {
        /// <summary>
        /// An unset req_no reads as 0, so 0 cannot be told apart from a missing number.
        /// </summary>
        public int req_no { get; set; }
        public string req_type { get; set; } = string.Empty;
        public string req_descr { get; set; } = string.Empty;
        public string req_status { get; set; } = string.Empty;
        public string pass_code { get; set; } = string.Empty;
        public int company { get; set; }
        /// <summary>
        /// Both req_date and req_by_date default to DateTime.MinValue rather than null.
        /// </summary>
        public DateTime req_date { get; set; } = DateTime.MinValue;
        public int supplier { get; set; }
        public int br_code { get; set; }
        public string req_auth_no { get; set; } = string.Empty;
        /// <summary>
        /// quo_count is an int, while the range values quo_low and quo_high are decimals set
        /// independently of it.
        /// </summary>
        public int quo_count { get; set; }
        public string quo_reason { get; set; } = string.Empty;
        public decimal quo_low { get; set; }
        public decimal quo_high { get; set; }
        public DateTime req_by_date { get; set; } = DateTime.MinValue;
        public string req_urgency { get; set; } = string.Empty;
        public string auth_code { get; set; } = string.Empty;
        public string ord_type { get; set; } = string.Empty;
        /// <summary>
        /// The two deviation reasons are separate columns rather than one list.
        /// </summary>
        public string deviation_reason1 { get; set; } = string.Empty;
        public string deviation_reason2 { get; set; } = string.Empty;
        public string capt_code { get; set; } = string.Empty;
        /// <summary>
        /// Each of these is a single string column; nothing in this class splits or joins them.
        /// </summary>
        public string all_auth_codes { get; set; } = string.Empty;
        public string all_auths { get; set; } = string.Empty;
        public string all_auth_reasons { get; set; } = string.Empty;
        /// <summary>
        /// auth_number is an int, while auth_code is a string, so the two are not interchangeable.
        /// </summary>
        public int auth_number { get; set; }
        public string ten_reference { get; set; } = string.Empty;
        public string check_code { get; set; } = string.Empty;

        internal static class Columns
        {
            /// <summary>
            /// The constants list req_type before req_no, unlike the properties, so match them by
            /// name.
            /// </summary>
            public const string req_type = "\"req-type\"";
            public const string req_no = "\"req-no\"";
            public const string req_descr = "\"req-descr\"";
            public const string req_status = "\"req-status\"";
            public const string pass_code = "\"pass-code\"";
            public const string company = "\"company\"";
            public const string req_date = "\"req-date\"";
            public const string supplier = "\"supplier\"";
            public const string br_code = "\"br-code\"";
            public const string req_auth_no = "\"req-auth-no\"";
            public const string quo_count = "\"quo-count\"";
            public const string quo_reason = "\"quo-reason\"";
            public const string quo_low = "\"quo-low\"";
            public const string quo_high = "\"quo-high\"";
            public const string req_by_date = "\"req-by-date\"";
            public const string req_urgency = "\"req-urgency\"";
            public const string auth_code = "\"auth-code\"";
            public const string ord_type = "\"ord-type\"";
            public const string deviation_reason1 = "\"deviation-reason1\"";
            public const string deviation_reason2 = "\"deviation-reason2\"";
            public const string capt_code = "\"capt-code\"";
            public const string all_auth_codes = "\"all-auth-codes\"";
            public const string all_auths = "\"all-auths\"";
            public const string all_auth_reasons = "\"all-auth-reasons\"";
            public const string auth_number = "\"auth-number\"";
            public const string ten_reference = "\"ten-reference\"";
            public const string check_code = "\"check-code\"";
        }
    }
}
