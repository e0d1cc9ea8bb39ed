/*
 * Maps one PUB.mhtfi row: an account identified by scheme, acc and pay_no, with start and end
 * dates, amounts, contract details, two flags and the user signon. The class is data only. The
 * nested Columns constants give the quoted column names.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Temporary Facility Increase. [Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.mhtfi", "inc", Description = "Temporary Facility Increase")]
    internal class Mhtfi
    {
        internal static class Columns
        {
            public const string scheme = "\"scheme\"";
            public const string acc = "\"acc\"";
            public const string pay_no = "\"pay-no\"";
            public const string start_date = "\"start-date\"";
            public const string amt = "\"amt\"";
            public const string pass_code = "\"pass-code\"";
            public const string comments = "\"comments\"";
            public const string active_flag = "\"active-flag\"";
            public const string company = "\"company\"";
            public const string complete = "\"complete\"";
            public const string appl_num = "\"appl-num\"";
            public const string contract_value = "\"contract-value\"";
            public const string cert_no = "\"cert-no\"";
            public const string signon = "\"signon\"";
            public const string seq_no = "\"seq-no\"";
            public const string facility = "\"facility\"";
            public const string contract_term = "\"contract-term\"";
            public const string end_date = "\"end-date\"";
        }
        public int    scheme { get; set; }
        public decimal acc { get; set; }
        public int    pay_no { get; set; }
        /// <summary>
        /// start_date and end_date both default to DateTime.MinValue, so an unset end reads as
        /// earlier than any real start. Test for MinValue before comparing the two.
        /// </summary>
        public DateTime start_date { get; set; } = DateTime.MinValue;
        public decimal amt { get; set; }
        public string pass_code { get; set; } = String.Empty;
        public string comments { get; set; } = String.Empty;
        /// <summary>
        /// active_flag and complete are separate bools, so a row can carry any of the four
        /// combinations.
        /// </summary>
        public bool   active_flag { get; set; }
        public int    company { get; set; }
        public bool   complete { get; set; }
        public int    appl_num { get; set; }
        public decimal contract_value { get; set; }
        /// <summary>
        /// cert_no is decimal rather than int, like acc, so values beyond int's range still fit.
        /// </summary>
        public decimal cert_no { get; set; }
        public string signon { get; set; } = String.Empty;
        public int    seq_no { get; set; }
        public decimal facility { get; set; }
        public int    contract_term { get; set; }
        public DateTime end_date { get; set; } = DateTime.MinValue;
    }
}
