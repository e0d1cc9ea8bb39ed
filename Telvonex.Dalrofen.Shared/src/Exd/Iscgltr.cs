/*
 * Holds one PUB.iscgltr stores general ledger transaction row. The row has an amount, a
 * description, a reference, a date and a string account, plus warehouse, stock code, quantity,
 * costing segment and currency fields. Columns gives the quoted column names. Strings default to
 * empty and the date to DateTime.MinValue.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Stock General Ledger Transactions. (Stores Gen Ledg Transaction File)
/// </summary>
[TableMetadata("PUB.iscgltr", "exd", Description = "Stock General Ledger Transactions. (Stores Gen Ledg Transaction File)")]
internal class Iscgltr
{
    public decimal amount { get; set; }
    public string descrip { get; set; } = string.Empty;
    public string @ref { get; set; } = string.Empty;
    public DateTime tr_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Stored as text, unlike the decimal account numbers in the ledger types, so lookups against
    /// those tables must convert the value.
    /// </summary>
    public string account { get; set; } = string.Empty;
    public int whse { get; set; }
    public string stk_code { get; set; } = string.Empty;
    /// <summary>
    /// An int, so a fractional quantity can't be held here.
    /// </summary>
    public int qty { get; set; }
    public int odometer { get; set; }
    public int dw_no { get; set; }
    public int sanction_no { get; set; }
    public int activity { get; set; }
    public decimal link_no { get; set; }
    public string nproject { get; set; } = string.Empty;
    public string region { get; set; } = string.Empty;
    public string ncosting { get; set; } = string.Empty;
    public string fund { get; set; } = string.Empty;
    public string function { get; set; } = string.Empty;
    public string nfunction { get; set; } = string.Empty;
    public string nitem { get; set; } = string.Empty;
    /// <summary>
    /// The currency code, exchange rate and currency amount are stored independently of amount, and
    /// nothing here computes one from the others.
    /// </summary>
    public string curr_code { get; set; } = string.Empty;
    public decimal xchg_rate { get; set; }
    public decimal curr_amount { get; set; }

    internal static class Columns
    {
        public const string amount = "\"amount\"";
        public const string descrip = "\"descrip\"";
        public const string @ref = "\"ref\"";
        public const string tr_date = "\"tr-date\"";
        public const string account = "\"account\"";
        public const string whse = "\"whse\"";
        public const string stk_code = "\"stk-code\"";
        public const string qty = "\"qty\"";
        public const string odometer = "\"odometer\"";
        public const string dw_no = "\"dw-no\"";
        public const string sanction_no = "\"sanction-no\"";
        public const string activity = "\"activity\"";
        public const string link_no = "\"link-no\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string fund = "\"fund\"";
        public const string function = "\"function\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        public const string curr_code = "\"curr_code\"";
        public const string xchg_rate = "\"xchg_rate\"";
        public const string curr_amount = "\"curr_amount\"";
    }
}
