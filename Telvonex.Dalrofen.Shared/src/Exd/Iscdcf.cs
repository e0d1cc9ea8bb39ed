/*
 * Holds one PUB.iscdcf stock batch transaction line. The line is keyed by batch and sequence
 * number and carries a warehouse, a stock code, a quantity and an amount. It also holds
 * allocation, capture and requisition details and a set of costing segment strings. Columns maps
 * every property to its quoted, hyphenated column name. Unlike Isccdf, this type has no computed
 * list properties; every member is a plain stored value.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Stock Batch Transactions. ( )
/// </summary>
[TableMetadata("PUB.iscdcf", "exd", Description = "Stock Batch Transactions. ( )")]
internal class Iscdcf
{
    public int batch_no { get; set; }
    public int seq_no { get; set; }
    /// <summary>
    /// A single integer here, whereas Isccdf.whse is a semicolon-separated string that needs
    /// whseValues to read.
    /// </summary>
    public int whse { get; set; }
    public string stk_code { get; set; } = string.Empty;
    public string @ref { get; set; } = string.Empty;
    public DateTime tr_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Quantity is decimal here but int in Iscgltr.qty, so copying a fractional value across needs
    /// an explicit conversion that loses the fraction.
    /// </summary>
    public decimal tran_qty { get; set; }
    public decimal amount { get; set; }
    public string alloc { get; set; } = string.Empty;
    public int odometer { get; set; }
    public int dw_no { get; set; }
    public int sanction_no { get; set; }
    public int activity { get; set; }
    public string rec_status { get; set; } = string.Empty;
    public decimal link_no { get; set; }
    public int emp_code { get; set; }
    public string auth_code { get; set; } = string.Empty;
    public DateTime capt_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// The capture time is kept as a string beside the capt_date DateTime; nothing here combines or
    /// checks the two.
    /// </summary>
    public string capt_time { get; set; } = string.Empty;
    public string req_code { get; set; } = string.Empty;
    /// <summary>
    /// The ledger account is decimal here but a string in Iscgltr.account and Iscrdf.gl_acct_no, so
    /// moving it between these types needs a conversion.
    /// </summary>
    public decimal gl_acct { get; set; }
    public int br_code { get; set; }
    public int account { get; set; }
    public int req_no { get; set; }
    public bool req_update { get; set; }
    public string nproject { get; set; } = string.Empty;
    public string region { get; set; } = string.Empty;
    public string ncosting { get; set; } = string.Empty;
    public string fund { get; set; } = string.Empty;
    public string function { get; set; } = string.Empty;
    public string nfunction { get; set; } = string.Empty;
    public string nitem { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string batch_no = "\"batch-no\"";
        public const string seq_no = "\"seq-no\"";
        public const string whse = "\"whse\"";
        public const string stk_code = "\"stk-code\"";
        public const string @ref = "\"ref\"";
        public const string tr_date = "\"tr-date\"";
        public const string tran_qty = "\"tran-qty\"";
        public const string amount = "\"amount\"";
        public const string alloc = "\"alloc\"";
        public const string odometer = "\"odometer\"";
        public const string dw_no = "\"dw-no\"";
        public const string sanction_no = "\"sanction-no\"";
        public const string activity = "\"activity\"";
        public const string rec_status = "\"rec-status\"";
        public const string link_no = "\"link-no\"";
        public const string emp_code = "\"emp-code\"";
        public const string auth_code = "\"auth-code\"";
        public const string capt_date = "\"capt-date\"";
        public const string capt_time = "\"capt-time\"";
        public const string req_code = "\"req-code\"";
        public const string gl_acct = "\"gl-acct\"";
        public const string br_code = "\"br-code\"";
        public const string account = "\"account\"";
        public const string req_no = "\"req-no\"";
        public const string req_update = "\"req-update\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string fund = "\"fund\"";
        public const string function = "\"function\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
    }
}
