/*
 * Models the PUB.wrkpay080 table. Columns lists sixteen quoted column names, and sixteen
 * properties of the same names carry a row's values.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.wrkpay080", "hrs",
     Description = "Temporary Report File. (Payments lsiting work file)")]
    internal class Wrkpay080
    {
        internal static class Columns
        {
            public const string pay_method = "\"pay-method\"";
            public const string bank_code = "\"bank-code\"";
            /// <summary>
            /// key_1 to key_3, seq_1 and seq_2 are strings, so any comparison on them is textual,
            /// where "10" comes before "9".
            /// </summary>
            public const string key_1 = "\"key-1\"";
            public const string key_2 = "\"key-2\"";
            public const string key_3 = "\"key-3\"";
            public const string chq_no = "\"chq-no\"";
            public const string dept = "\"dept\"";
            public const string emp_code = "\"emp-code\"";
            public const string pay_pt = "\"pay-pt\"";
            public const string name = "\"name\"";
            public const string amt = "\"amt\"";
            public const string pay_freq = "\"pay-freq\"";
            public const string chq_date = "\"chq-date\"";
            public const string seq_1 = "\"seq-1\"";
            public const string seq_2 = "\"seq-2\"";
            /// <summary>
            /// bank_acc is a string while bank_code is an int, so an account number keeps its
            /// leading zeros but a bank code does not.
            /// </summary>
            public const string bank_acc = "\"bank-acc\"";
        }
        public string pay_method { get; set; } = string.Empty;
        /// <summary>
        /// bank_code, chq_no, dept, emp_code and pay_pt are ints starting at 0. amt is a decimal,
        /// and chq_date starts at DateTime.MinValue.
        /// </summary>
        public int bank_code { get; set; }
        public string key_1 { get; set; } = string.Empty;
        public string key_2 { get; set; } = string.Empty;
        public string key_3 { get; set; } = string.Empty;
        public int chq_no { get; set; }
        public int dept { get; set; }
        public int emp_code { get; set; }
        public int pay_pt { get; set; }
        public string name { get; set; } = string.Empty;
        public decimal amt { get; set; }
        public string pay_freq { get; set; } = string.Empty;
        public DateTime chq_date { get; set; } = DateTime.MinValue;
        public string seq_1 { get; set; } = string.Empty;
        public string seq_2 { get; set; } = string.Empty;
        public string bank_acc { get; set; } = string.Empty;
    }
}
