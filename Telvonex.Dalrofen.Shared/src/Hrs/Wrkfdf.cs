/*
 * Models the PUB.wrkfdf table. Columns holds thirteen quoted column names, and thirteen properties
 * of the same names carry a row: six decimals, five ints and two strings.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.wrkfdf", "hrs",
     Description = "Work for dummy payroll calc")]
    internal class Wrkfdf
    {
        internal static class Columns
        {
            public const string amt_tp = "\"amt-tp\"";
            public const string arr_amt = "\"arr-amt\"";
            public const string arr_no = "\"arr-no\"";
            public const string emp_code = "\"emp-code\"";
            public const string inp_tp = "\"inp-tp\"";
            public const string item_code = "\"item-code\"";
            public const string ntp = "\"ntp\"";
            public const string ntt = "\"ntt\"";
            public const string pay_freq = "\"pay-freq\"";
            public const string @ref = "\"ref\"";
            public const string std_amt = "\"std-amt\"";
            public const string ytd_amt = "\"ytd-amt\"";
            public const string adj_tp = "\"adj-tp\"";
        }
        /// <summary>
        /// amt_tp, inp_tp and adj_tp share the _tp ending, are all decimals and start at 0.
        /// </summary>
        public decimal amt_tp { get; set; }
        public decimal arr_amt { get; set; }
        public int arr_no { get; set; }
        public int emp_code { get; set; }
        public decimal inp_tp { get; set; }
        public int item_code { get; set; }
        public int ntp { get; set; }
        public int ntt { get; set; }
        public string pay_freq { get; set; } = string.Empty;
        public string @ref { get; set; } = string.Empty;
        public decimal std_amt { get; set; }
        public decimal ytd_amt { get; set; }
        public decimal adj_tp { get; set; }
    }
}
