/*
 * Holds one row of the PUB.crdthf table, described as the creditors transaction history file, as
 * settable properties, with the quoted column name of each kept in Columns. Its fields largely
 * repeat those of Crdtmf. It adds seq_no, orig_period, nproject, region and ncosting, and it lacks
 * delete_ind, hold and trn_no.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.crdthf", "exd", Description = "Creditors History Transactions. (Creditors Transaction History File)")]
    internal class Crdthf
    {
        public int br_code { get; set; }
        public int account { get; set; }
        public int period { get; set; }
        public string invoice_no { get; set; } = string.Empty;
        public int type { get; set; }
        /// <summary>
        /// amt, disc_amt and vat_amt are separate decimals, and the class does not derive one from
        /// another.
        /// </summary>
        public decimal amt { get; set; }
        /// <summary>
        /// inv_date and due_date default to DateTime.MinValue when unset.
        /// </summary>
        public DateTime inv_date { get; set; } = DateTime.MinValue;
        public DateTime due_date { get; set; } = DateTime.MinValue;
        public string reference { get; set; } = string.Empty;
        public string descr { get; set; } = string.Empty;
        public decimal disc_amt { get; set; }
        public int bank_code { get; set; }
        public int batch_no { get; set; }
        public int trans_no { get; set; }
        public int seq_no { get; set; }
        public string signon { get; set; } = string.Empty;
        /// <summary>
        /// eff_date and eff_datetime are two columns, each defaulting to DateTime.MinValue, and
        /// nothing here keeps them in step.
        /// </summary>
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public int recon_no { get; set; }
        /// <summary>
        /// link_no is a decimal, not an int like the other numbering fields such as trans_no and
        /// recon_no.
        /// </summary>
        public decimal link_no { get; set; }
        public int orig_period { get; set; }
        public decimal vat_amt { get; set; }
        public string capt_code { get; set; } = string.Empty;
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public DateTime date_received { get; set; } = DateTime.MinValue;
        public int company { get; set; }
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;
        /// <summary>
        /// curr_code, xchg_rate and curr_amount sit beside amt, and this class does no conversion
        /// between them.
        /// </summary>
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; }
        public decimal curr_amount { get; set; }

        /// <summary>
        /// Most names are hyphenated, as orig_period maps to "orig-period", but the three currency
        /// fields keep their underscores, as "curr_amount" shows.
        /// </summary>
        internal static class Columns
        {
            public const string br_code = "\"br-code\"";
            public const string account = "\"account\"";
            public const string period = "\"period\"";
            public const string invoice_no = "\"invoice-no\"";
            public const string type = "\"type\"";
            public const string amt = "\"amt\"";
            public const string disc_amt = "\"disc-amt\"";
            public const string inv_date = "\"inv-date\"";
            public const string due_date = "\"due-date\"";
            public const string reference = "\"reference\"";
            public const string descr = "\"descr\"";
            public const string bank_code = "\"bank-code\"";
            public const string batch_no = "\"batch-no\"";
            public const string trans_no = "\"trans-no\"";
            public const string seq_no = "\"seq-no\"";
            public const string company = "\"company\"";
            public const string signon = "\"signon\"";
            public const string recon_no = "\"recon-no\"";
            public const string eff_date = "\"eff-date\"";
            public const string link_no = "\"link-no\"";
            public const string orig_period = "\"orig-period\"";
            public const string vat_amt = "\"vat-amt\"";
            public const string capt_code = "\"capt-code\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string date_received = "\"date-received\"";
            public const string eff_datetime = "\"eff-datetime\"";
            /// <summary>
            /// The underscore is kept here, unlike the hyphenated names above.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
