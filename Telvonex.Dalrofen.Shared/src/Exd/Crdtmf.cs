/*
 * Holds one row of the PUB.crdtmf table, described as the creditors transaction master file, as
 * settable properties with their quoted column names kept in Columns. It carries delete_ind and
 * hold as flags, which the history row Crdthf lacks, and shares most of its other fields with that
 * row.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.crdtmf", "exd", Description = "Craditors Transactions. (Creditors Transaction Master File)")]
    internal class Crdtmf
    {
        public int br_code { get; set; }
        public int account { get; set; }
        public int period { get; set; }
        /// <summary>
        /// delete_ind and hold are plain booleans that default to false, and the class attaches no
        /// behaviour to them.
        /// </summary>
        public bool delete_ind { get; set; }
        public int type { get; set; }
        /// <summary>
        /// amt, disc_amt and vat_amt are stored independently; nothing here adds them up or checks
        /// them.
        /// </summary>
        public decimal amt { get; set; }
        public DateTime inv_date { get; set; } = DateTime.MinValue;
        public DateTime due_date { get; set; } = DateTime.MinValue;
        public string reference { get; set; } = string.Empty;
        public string descr { get; set; } = string.Empty;
        public decimal disc_amt { get; set; }
        public int bank_code { get; set; }
        public bool hold { get; set; }
        public int batch_no { get; set; }
        /// <summary>
        /// trans_no and trn_no are distinct int columns, mapped to "trans-no" and "trn-no", and are
        /// easy to confuse.
        /// </summary>
        public int trans_no { get; set; }
        public string invoice_no { get; set; } = string.Empty;
        public int trn_no { get; set; }
        public decimal vat_amt { get; set; }
        public int company { get; set; }
        public string signon { get; set; } = string.Empty;
        public int recon_no { get; set; }
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// link_no is a decimal, as it is in Crdthf.
        /// </summary>
        public decimal link_no { get; set; }
        public string capt_code { get; set; } = string.Empty;
        public DateTime date_received { get; set; } = DateTime.MinValue;
        /// <summary>
        /// eff_datetime, like every DateTime here, defaults to DateTime.MinValue.
        /// </summary>
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;
        public string curr_code { get; set; } = string.Empty;
        /// <summary>
        /// xchg_rate and curr_amount default to 0 and are not derived from amt here.
        /// </summary>
        public decimal xchg_rate { get; set; }
        public decimal curr_amount { get; set; }

        /// <summary>
        /// Names are hyphenated except for the three currency columns, which keep their
        /// underscores, so xchg_rate stays "xchg_rate".
        /// </summary>
        internal static class Columns
        {
            public const string br_code = "\"br-code\"";
            public const string account = "\"account\"";
            public const string period = "\"period\"";
            public const string delete_ind = "\"delete-ind\"";
            public const string type = "\"type\"";
            public const string amt = "\"amt\"";
            public const string disc_amt = "\"disc-amt\"";
            public const string inv_date = "\"inv-date\"";
            public const string due_date = "\"due-date\"";
            public const string reference = "\"reference\"";
            public const string descr = "\"descr\"";
            public const string bank_code = "\"bank-code\"";
            public const string hold = "\"hold\"";
            public const string batch_no = "\"batch-no\"";
            public const string trans_no = "\"trans-no\"";
            public const string invoice_no = "\"invoice-no\"";
            public const string trn_no = "\"trn-no\"";
            public const string vat_amt = "\"vat-amt\"";
            public const string company = "\"company\"";
            public const string signon = "\"signon\"";
            public const string recon_no = "\"recon-no\"";
            public const string eff_date = "\"eff-date\"";
            public const string link_no = "\"link-no\"";
            public const string capt_code = "\"capt-code\"";
            public const string date_received = "\"date-received\"";
            public const string eff_datetime = "\"eff-datetime\"";
            /// <summary>
            /// The underscore is kept in the column name.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
