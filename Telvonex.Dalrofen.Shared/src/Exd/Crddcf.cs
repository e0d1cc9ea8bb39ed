/*
 * Maps one captured transaction row of PUB.crddcf. It holds amounts, discount values, dates, batch
 * and transaction numbers, order details and currency fields. The class holds no logic tying these
 * together, so amt, disc_amt and disc_perc are not derived from one another here. As in the other
 * classes, strings start as string.Empty and dates as DateTime.MinValue. The three currency
 * columns differ in naming from the rest, as noted in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.crddcf", "exd", Description = "Creditors Batch Transactions. (Creditors Detail Capture File)")]
internal class Crddcf
{
    /// <summary>
    /// The explicit 0 is the same as the default for int, so account behaves like every other int
    /// here.
    /// </summary>
    public int account { get; set; } = 0;

    public string ref_no { get; set; } = string.Empty;

    public int type { get; set; }

    public decimal amt { get; set; }

    public decimal disc_amt { get; set; }

    public DateTime inv_date { get; set; } = DateTime.MinValue;

    public string reference { get; set; } = string.Empty;

    public string descr { get; set; } = string.Empty;

    public int bank_code { get; set; }

    public bool hold { get; set; }

    public int batch_no { get; set; }

    public int trans_no { get; set; }

    public string cdv { get; set; } = string.Empty;

    /// <summary>
    /// disc_perc and disc_amt are stored side by side, and neither is computed from the other in
    /// this class.
    /// </summary>
    public decimal disc_perc { get; set; }

    public int terms { get; set; }

    public string ord_type { get; set; } = string.Empty;

    public int order_no { get; set; }

    public int company { get; set; }

    public int scheme { get; set; }

    public int pay_no { get; set; }

    /// <summary>
    /// acct is a decimal, separate from the int account above, and each maps to its own column.
    /// </summary>
    public decimal acct { get; set; }

    public string rec_status { get; set; } = string.Empty;

    public bool authorised { get; set; }

    public string override_description { get; set; } = string.Empty;

    /// <summary>
    /// inv_date and date_received both start as DateTime.MinValue, so an unset date reads as that
    /// value.
    /// </summary>
    public DateTime date_received { get; set; } = DateTime.MinValue;

    public string curr_code { get; set; } = string.Empty;

    /// <summary>
    /// xchg_rate and curr_amount default to 0, so a row with no currency data has a zero rate.
    /// </summary>
    public decimal xchg_rate { get; set; }

    public decimal curr_amount { get; set; }

    #region Column name constants
    internal static class Columns
    {
        public const string account = "\"account\"";
        public const string ref_no = "\"ref-no\"";
        public const string type = "\"type\"";
        public const string amt = "\"amt\"";
        public const string disc_amt = "\"disc-amt\"";
        public const string inv_date = "\"inv-date\"";
        public const string reference = "\"reference\"";
        public const string descr = "\"descr\"";
        public const string bank_code = "\"bank-code\"";
        public const string hold = "\"hold\"";
        public const string batch_no = "\"batch-no\"";
        public const string trans_no = "\"trans-no\"";
        public const string cdv = "\"cdv\"";
        public const string disc_perc = "\"disc-perc\"";
        public const string terms = "\"terms\"";
        public const string ord_type = "\"ord-type\"";
        public const string order_no = "\"order-no\"";
        public const string company = "\"company\"";
        public const string scheme = "\"scheme\"";
        public const string pay_no = "\"pay-no\"";
        public const string acct = "\"acct\"";
        public const string rec_status = "\"rec-status\"";
        public const string authorised = "\"authorised\"";
        public const string override_description = "\"override-description\"";
        public const string date_received = "\"date-received\"";
        /// <summary>
        /// These three column names keep their underscores, unlike the hyphenated names above, so
        /// column names cannot be derived from property names by a single rule.
        /// </summary>
        public const string curr_code = "\"curr_code\"";
        public const string xchg_rate = "\"xchg_rate\"";
        public const string curr_amount = "\"curr_amount\"";
    }
    #endregion
}
