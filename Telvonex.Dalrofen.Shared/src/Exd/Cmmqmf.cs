/*
 * Maps a PUB.cmmqmf row to a class with one property per column, and its nested Columns class
 * gives each column's double-quoted, hyphenated name under the same name as the matching property.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.cmmqmf", "exd", Description = "Quote Masterfile")]
    internal class Cmmqmf
    {
        /// <summary>
        /// Decimal, like Cmmqdf.qmf_no, rather than int.
        /// </summary>
        public decimal qmf_no { get; set; }
        public string qmf_descr { get; set; } = string.Empty;
        public string signon { get; set; } = string.Empty;
        public string qmf_ref { get; set; } = string.Empty;
        public string reason { get; set; } = string.Empty;
        public int cmf_code { get; set; }
        /// <summary>
        /// Same name and int type as Cmmreq.req_no and Cmmrcf.req_no; an unset value reads as 0.
        /// </summary>
        public int req_no { get; set; }

        internal static class Columns
        {
            public const string qmf_no = "\"qmf-no\"";
            public const string qmf_descr = "\"qmf-descr\"";
            public const string signon = "\"signon\"";
            public const string qmf_ref = "\"qmf-ref\"";
            public const string reason = "\"reason\"";
            public const string cmf_code = "\"cmf-code\"";
            public const string req_no = "\"req-no\"";
        }
    }
}
