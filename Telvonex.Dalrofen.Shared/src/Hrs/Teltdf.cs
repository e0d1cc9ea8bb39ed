/*
 * Models the PUB.teltdf table. Columns gives thirteen quoted column names, and thirteen properties
 * of the same names hold one row: year and period as ints, amount as a decimal, and three bool
 * flags.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.teltdf", "hrs",
     Description = "teltdf. (Telephone tranaction file)")]
    internal class Teltdf
    {
        internal static class Columns
        {
            public const string year = "\"year\"";
            public const string period = "\"period\"";
            public const string emp_code = "\"emp-code\"";
            public const string claim_type = "\"claim-type\"";
            public const string @ref = "\"ref\"";
            /// <summary>
            /// Date, Remarks and Posted keep their capital letters both in the property names and
            /// inside the quoted column strings.
            /// </summary>
            public const string Date = "\"Date\"";
            public const string amount = "\"amount\"";
            public const string Remarks = "\"Remarks\"";
            public const string Posted = "\"Posted\"";
            public const string reimburse = "\"reimburse\"";
            public const string txn_status = "\"txn-status\"";
            public const string imported = "\"imported\"";
            public const string tel_id = "\"tel-id\"";
        }
        public int year { get; set; }
        public int period { get; set; }
        public int emp_code { get; set; }
        public string claim_type { get; set; } = string.Empty;
        public string @ref { get; set; } = string.Empty;
        public DateTime Date { get; set; } = DateTime.MinValue;
        public decimal amount { get; set; }
        public string Remarks { get; set; } = string.Empty;
        public bool Posted { get; set; }
        public bool reimburse { get; set; }
        public string txn_status { get; set; } = string.Empty;
        public bool imported { get; set; }
        public int tel_id { get; set; }
    }
}
