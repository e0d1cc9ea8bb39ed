/*
 * Models the PUB.wrkpay075 table: seven quoted column names in Columns, each matched by a property
 * holding a row's value. chq_date is a DateTime starting at DateTime.MinValue, and amt is a
 * decimal.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.wrkpay075", "hrs",
     Description = "Restart file for pay075")]
    internal class Wrkpay075
    {
        internal static class Columns
        {
            public const string freq = "\"freq\"";
            public const string item_code = "\"item-code\"";
            public const string emp_code = "\"emp-code\"";
            public const string chq_date = "\"chq-date\"";
            public const string chq_no = "\"chq-no\"";
            public const string name = "\"name\"";
            public const string amt = "\"amt\"";
        }
        public string freq { get; set; } = string.Empty;
        public int item_code { get; set; }
        public int emp_code { get; set; }
        public DateTime chq_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// chq_no is an int while name is free text, so a cheque number cannot carry letters or
        /// leading zeros.
        /// </summary>
        public int chq_no { get; set; }
        public string name { get; set; } = string.Empty;
        public decimal amt { get; set; }
    }
}
