/*
 * Holds one row of the PUB.crdtaf table, which its attribute describes as creditors transaction
 * allocation, as settable properties, with the quoted column name of each kept in Columns. Strings
 * start empty and dates start at DateTime.MinValue, so a freshly built row has no nulls in those
 * fields.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.crdtaf", "exd", Description = "Creditors Transaction Allocation")]
    internal class Crdtaf
    {
        public int company { get; set; }
        public int br_code { get; set; }
        public int account { get; set; }
        public string invoice_no { get; set; } = string.Empty;
        public int period { get; set; }
        public int batch_no { get; set; }
        /// <summary>
        /// qty is an int, so a fractional quantity cannot be held in this row.
        /// </summary>
        public int qty { get; set; }
        public int seq_no { get; set; }
        public string description { get; set; } = string.Empty;
        public int grn_no { get; set; }
        public int scheme { get; set; }
        /// <summary>
        /// acc is typed decimal while account is an int, so copying one into the other needs a
        /// conversion.
        /// </summary>
        public decimal acc { get; set; }
        public int pay_no { get; set; }
        public string order_no { get; set; } = string.Empty;
        /// <summary>
        /// gl_acct (a decimal) and gl_acc (a string) are separate columns with near-identical
        /// names; Columns keeps them apart as "gl-acct" and "gl-acc".
        /// </summary>
        public decimal gl_acct { get; set; }
        public int type { get; set; }
        public int trans_no { get; set; }
        public string gl_acc { get; set; } = string.Empty;
        /// <summary>
        /// Unlike Crdsmf, where gl_amt is a semicolon-separated string, here gl_amt is a single
        /// decimal.
        /// </summary>
        public decimal gl_amt { get; set; }
        public int stat_period { get; set; }
        /// <summary>
        /// Each DateTime here defaults to DateTime.MinValue, the earliest DateTime value, when the
        /// row does not set it.
        /// </summary>
        public DateTime stat_date { get; set; } = DateTime.MinValue;
        public string stat_refer { get; set; } = string.Empty;
        public int bank_code { get; set; }
        public DateTime inv_date { get; set; } = DateTime.MinValue;
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        public DateTime date_received { get; set; } = DateTime.MinValue;
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; }

        /// <summary>
        /// Most names turn underscores into hyphens, as stat_refer becomes "stat-refer". curr_code
        /// and xchg_rate keep their underscores, so one rule cannot derive every column name from
        /// its property.
        /// </summary>
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string br_code = "\"br-code\"";
            public const string account = "\"account\"";
            public const string invoice_no = "\"invoice-no\"";
            public const string period = "\"period\"";
            public const string batch_no = "\"batch-no\"";
            public const string qty = "\"qty\"";
            public const string seq_no = "\"seq-no\"";
            public const string description = "\"description\"";
            public const string grn_no = "\"grn-no\"";
            public const string scheme = "\"scheme\"";
            public const string acc = "\"acc\"";
            public const string pay_no = "\"pay-no\"";
            public const string order_no = "\"order-no\"";
            public const string gl_acct = "\"gl-acct\"";
            public const string type = "\"type\"";
            public const string trans_no = "\"trans-no\"";
            public const string gl_acc = "\"gl-acc\"";
            public const string gl_amt = "\"gl-amt\"";
            public const string stat_period = "\"stat-period\"";
            public const string stat_date = "\"stat-date\"";
            public const string stat_refer = "\"stat-refer\"";
            public const string bank_code = "\"bank-code\"";
            public const string inv_date = "\"inv-date\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            public const string date_received = "\"date-received\"";
            /// <summary>
            /// The underscore is kept in the column name, not turned into a hyphen.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
        }
    }
}
