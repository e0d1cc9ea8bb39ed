/*
 * Maps one row of the PUB.igltdfye general ledger transaction history table, grouped under exd, to
 * a property bag and pairs it with a nested Columns class. The properties carry the row's values,
 * and Columns gives each one its column name as text already wrapped in double quotes. Strings
 * start empty and dates start at DateTime.MinValue, so a new instance never holds null in those
 * properties.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// General Ledger Transaction File. (General Ledger Transaction History File)
/// </summary>
[TableMetadata("PUB.igltdfye", "exd", Description = "General Ledger Transaction File. (General Ledger Transaction History File)")]
internal class Igltdfye
{
    /// <summary>
    /// Held as decimal, like link_no and Iglwfd.acct_no, so account numbers can be matched across
    /// these tables without any conversion.
    /// </summary>
    public decimal acct_no { get; set; }
    public int per { get; set; }
    public string source { get; set; } = string.Empty;
    public int batch_no { get; set; }
    public int seq_no { get; set; }
    /// <summary>
    /// amount sits beside curr_code, xchg_rate and curr_amount, but no member derives one from
    /// another, so each must be set on its own.
    /// </summary>
    public decimal amount { get; set; }
    public string description { get; set; } = string.Empty;
    public string reference { get; set; } = string.Empty;
    /// <summary>
    /// An unset date reads as DateTime.MinValue, not null, so a test for a missing date must
    /// compare against MinValue; eff_date and eff_datetime work the same way.
    /// </summary>
    public DateTime datex { get; set; } = DateTime.MinValue;
    public int rec_no { get; set; }
    public int dw_no { get; set; }
    public int sanction_no { get; set; }
    public int activity { get; set; }
    public bool tfr { get; set; }
    public DateTime eff_date { get; set; } = DateTime.MinValue;
    public int company { get; set; }
    public string signon { get; set; } = string.Empty;
    public decimal link_no { get; set; }
    public string order_no { get; set; } = string.Empty;
    public string capt_code { get; set; } = string.Empty;
    public int yc_no { get; set; }
    public string nfunction { get; set; } = string.Empty;
    public string nitem { get; set; } = string.Empty;
    public string nproject { get; set; } = string.Empty;
    public string region { get; set; } = string.Empty;
    public string ncosting { get; set; } = string.Empty;
    public string fund { get; set; } = string.Empty;
    public string vote { get; set; } = string.Empty;
    public string branch { get; set; } = string.Empty;
    public string function { get; set; } = string.Empty;
    public string sub_fun { get; set; } = string.Empty;
    public string alloc { get; set; } = string.Empty;
    /// <summary>
    /// Stored apart from eff_date, and nothing here keeps the two in step, so setting one leaves
    /// the other unchanged.
    /// </summary>
    public DateTime eff_datetime { get; set; } = DateTime.MinValue;
    public string curr_code { get; set; } = string.Empty;
    public decimal xchg_rate { get; set; }
    public decimal curr_amount { get; set; }

    /// <summary>
    /// Holds one constant per property, with the same names. Each double quote is part of the
    /// string, so callers should use a constant as it is.
    /// </summary>
    internal static class Columns
    {
        public const string acct_no = "\"acct-no\"";
        public const string per = "\"per\"";
        public const string source = "\"source\"";
        public const string batch_no = "\"batch-no\"";
        public const string seq_no = "\"seq-no\"";
        public const string amount = "\"amount\"";
        public const string description = "\"description\"";
        public const string reference = "\"reference\"";
        public const string datex = "\"datex\"";
        public const string rec_no = "\"rec-no\"";
        public const string dw_no = "\"dw-no\"";
        public const string sanction_no = "\"sanction-no\"";
        public const string activity = "\"activity\"";
        public const string tfr = "\"tfr\"";
        public const string eff_date = "\"eff-date\"";
        public const string company = "\"company\"";
        public const string signon = "\"signon\"";
        public const string link_no = "\"link-no\"";
        public const string order_no = "\"order-no\"";
        public const string capt_code = "\"capt-code\"";
        public const string yc_no = "\"yc-no\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string fund = "\"fund\"";
        public const string vote = "\"vote\"";
        public const string branch = "\"branch\"";
        public const string function = "\"function\"";
        public const string sub_fun = "\"sub-fun\"";
        public const string alloc = "\"alloc\"";
        public const string eff_datetime = "\"eff-datetime\"";
        /// <summary>
        /// These three names keep their underscores, while the names above turn underscores into
        /// hyphens. Column names therefore can't be built from property names by a fixed rule, so
        /// take them from these constants.
        /// </summary>
        public const string curr_code = "\"curr_code\"";
        public const string xchg_rate = "\"xchg_rate\"";
        public const string curr_amount = "\"curr_amount\"";
    }
}
