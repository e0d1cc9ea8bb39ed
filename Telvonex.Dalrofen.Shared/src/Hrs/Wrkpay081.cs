/*
 * Models the PUB.wrkpay081 table: eight quoted column names in Columns, each matched by a property
 * holding one row's value.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.wrkpay081", "hrs",
     Description = "Temporary Report File")]
    internal class Wrkpay081
    {
        internal static class Columns
        {
            public const string amt = "\"amt\"";
            public const string bank_code = "\"bank-code\"";
            public const string chq_date = "\"chq-date\"";
            public const string chq_no = "\"chq-no\"";
            public const string chq_name = "\"chq-name\"";
            public const string rec_no = "\"rec-no\"";
            public const string phys_chq_no = "\"phys-chq-no\"";
            public const string acc_type = "\"acc-type\"";
        }
        public decimal amt { get; set; }
        public int bank_code { get; set; }
        public DateTime chq_date { get; set; } = DateTime.MinValue;
        public int chq_no { get; set; }
        public string chq_name { get; set; } = string.Empty;
        public int rec_no { get; set; }
        /// <summary>
        /// phys_chq_no is its own int column next to chq_no and rec_no, and the class does not
        /// relate the three.
        /// </summary>
        public int phys_chq_no { get; set; }
        /// <summary>
        /// acc_type and chq_name are the only strings and start empty.
        /// </summary>
        public string acc_type { get; set; } = string.Empty;
    }
}
