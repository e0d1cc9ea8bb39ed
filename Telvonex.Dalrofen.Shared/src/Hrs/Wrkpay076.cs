/*
 * Models the PUB.wrkpay076 table with the same seven column names and types as Wrkpay075, plus a
 * string payee. Columns holds the eight quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.wrkpay076", "hrs",
     Description = "workfor cheque paymrs Not Used")]
    internal class Wrkpay076
    { 
        internal static class Columns
        {
            public const string amt = "\"amt\"";
            public const string chq_date = "\"chq-date\"";
            public const string chq_no = "\"chq-no\"";
            public const string emp_code = "\"emp-code\"";
            public const string freq = "\"freq\"";
            public const string item_code = "\"item-code\"";
            public const string name = "\"name\"";
            public const string payee = "\"payee\"";
        }
        public decimal amt { get; set; }
        public int chq_no { get; set; }
        public int emp_code { get; set; }
        public int item_code { get; set; }
        /// <summary>
        /// The properties are declared in a different order from Wrkpay075, though each name and
        /// type is the same.
        /// </summary>
        public DateTime chq_date { get; set; } = DateTime.MinValue;
        public string freq { get; set; } = string.Empty;
        public string name { get; set; } = string.Empty;
        /// <summary>
        /// payee sits beside name as a second string, and both start empty.
        /// </summary>
        public string payee { get; set; } = string.Empty;
    }
}
