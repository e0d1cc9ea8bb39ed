/*
 * Maps a PUB.crdacf allocation row to an object with one settable property per column. The nested
 * Columns class supplies each column's double-quoted, hyphenated name under the matching property
 * name. Besides the general-ledger amount and quantity, a row carries separate amount and quantity
 * fields, a status string and currency fields. Strings default to empty and numbers to zero, so an
 * unset field cannot be told apart from a stored zero or empty value.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.crdacf", "exd", Description = "Creditors Batch Line Allocations. (Creditors Allocation Capture File)")]
    internal class Crdacf
    {
        /// <summary>
        /// batch_no, trans_no and seq_no are all ints.
        /// </summary>
        public int batch_no { get; set; }
        public int trans_no { get; set; }
        /// <summary>
        /// Both gl_acc (string, column "gl-acc") and gl_acct (decimal, column "gl-acct") exist on
        /// this class, so pick the right one by type and name.
        /// </summary>
        public string gl_acc { get; set; } = string.Empty;
        public decimal gl_amt { get; set; }
        public int qty { get; set; }
        public int dw_no { get; set; }
        public int sanction_no { get; set; }
        public int activity { get; set; }
        public int seq_no { get; set; }
        public string description { get; set; } = string.Empty;
        /// <summary>
        /// cmm_amt and cmm_qty are kept apart from gl_amt and qty; the class does not keep them
        /// equal.
        /// </summary>
        public decimal cmm_amt { get; set; }
        public int cmm_qty { get; set; }
        /// <summary>
        /// odometer is a decimal, so fractional readings can be held.
        /// </summary>
        public decimal odometer { get; set; }
        public int company { get; set; }
        public int scheme { get; set; }
        public decimal acc { get; set; }
        public int pay_no { get; set; }
        public string rec_status { get; set; } = string.Empty;
        public int grn_no { get; set; }
        /// <summary>
        /// order_no is a string here, but an int on Cmyamf and Cmydcf, so moving a value between
        /// them needs parsing or formatting.
        /// </summary>
        public string order_no { get; set; } = string.Empty;
        public int mun_dt { get; set; }
        /// <summary>
        /// vat_amt is stored as given; the class does not derive it from gl_amt.
        /// </summary>
        public decimal vat_amt { get; set; }
        public decimal gl_acct { get; set; }
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        /// <summary>
        /// The currency trio maps to column names that keep underscores.
        /// </summary>
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; }
        public decimal curr_amount { get; set; }

        internal static class Columns
        {
            public const string batch_no = "\"batch-no\"";
            public const string trans_no = "\"trans-no\"";
            public const string gl_acc = "\"gl-acc\"";
            public const string gl_amt = "\"gl-amt\"";
            public const string qty = "\"qty\"";
            public const string dw_no = "\"dw-no\"";
            public const string sanction_no = "\"sanction-no\"";
            public const string activity = "\"activity\"";
            public const string seq_no = "\"seq-no\"";
            public const string description = "\"description\"";
            public const string cmm_amt = "\"cmm-amt\"";
            public const string cmm_qty = "\"cmm-qty\"";
            public const string odometer = "\"odometer\"";
            public const string company = "\"company\"";
            public const string scheme = "\"scheme\"";
            public const string acc = "\"acc\"";
            public const string pay_no = "\"pay-no\"";
            public const string rec_status = "\"rec-status\"";
            public const string grn_no = "\"grn-no\"";
            public const string order_no = "\"order-no\"";
            public const string mun_dt = "\"mun-dt\"";
            public const string vat_amt = "\"vat-amt\"";
            public const string gl_acct = "\"gl-acct\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            /// <summary>
            /// These three names use underscores, so they cannot be built by swapping underscores
            /// for hyphens as with the other constants.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
