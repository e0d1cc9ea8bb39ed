/*
 * Models the PUB.wrkpay081b table. Columns gives thirteen quoted column names, and thirteen
 * properties of the same names hold a row, including amt, bank_acc, bank_code, chq_no, chq_date
 * and pay_method. Strings start empty, numbers at 0 and chq_date at DateTime.MinValue.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.wrkpay081b", "hrs",
     Description = "Work file for payments")]
    internal class Wrkpay081b
    {
        internal static class Columns
        {
            public const string amt = "\"amt\"";
            public const string bank_acc = "\"bank-acc\"";
            public const string emp_code = "\"emp-code\"";
            public const string item_code = "\"item-code\"";
            public const string name = "\"name\"";
            public const string chq_date = "\"chq-date\"";
            public const string bank_code = "\"bank-code\"";
            public const string descrip = "\"descrip\"";
            public const string chq_no = "\"chq-no\"";
            /// <summary>
            /// id_no is a string, so it keeps any leading zeros or letters, unlike the int emp_code
            /// and item_code.
            /// </summary>
            public const string id_no = "\"id-no\"";
            public const string acc_type = "\"acc-type\"";
            public const string h_loan = "\"h-loan\"";
            public const string pay_method = "\"pay-method\"";
        }
        public decimal amt { get; set; }
        public string bank_acc { get; set; } = string.Empty;
        public int emp_code { get; set; }
        public int item_code { get; set; }
        public string name { get; set; } = string.Empty;
        public DateTime chq_date { get; set; } = DateTime.MinValue;
        public int bank_code { get; set; }
        /// <summary>
        /// descrip and name are free text and start empty.
        /// </summary>
        public string descrip { get; set; } = string.Empty;
        public int chq_no { get; set; }
        public string id_no { get; set; } = string.Empty;
        public string acc_type { get; set; } = string.Empty;
        /// <summary>
        /// h_loan is the only bool and starts false.
        /// </summary>
        public bool h_loan { get; set; }
        public string pay_method { get; set; } = string.Empty;
    }
}
