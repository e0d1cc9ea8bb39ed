/*
 * Holds one row of PUB.paygldet in the hrs group, with the TableMetadata attribute naming the
 * table and each property mirroring one column. The column's hyphenated, double-quoted identifier
 * sits in the nested Columns class. A row combines employee and item codes, a run date, a period
 * and an amount. It also carries the same string coding columns, fund through func, that Payfunc,
 * Paygltr and Payicf hold.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.paygldet", "hrs", Description = "General Ledger Transactions Detailed")]
internal class Paygldet
{
    /// <summary>
    /// gl_acc is a string column, distinct from the decimal gl_acct below. The names differ by one
    /// letter, so check which one a query needs.
    /// </summary>
    public string gl_acc { get; set; } = string.Empty;
    public int emp_code { get; set; }
    public int item_code { get; set; }
    /// <summary>
    /// run_date is a non-nullable DateTime, so an instance built without setting it holds
    /// DateTime.MinValue rather than null.
    /// </summary>
    public DateTime run_date { get; set; }
    public decimal det_amount { get; set; }
    public string det_flag { get; set; } = string.Empty;
    public int function { get; set; }
    public int period { get; set; }
    public string po_sys { get; set; } = string.Empty;
    public string grad_nr { get; set; } = string.Empty;
    public string fund { get; set; } = string.Empty;
    public string nfunction { get; set; } = string.Empty;
    public string nitem { get; set; } = string.Empty;
    public string nproject { get; set; } = string.Empty;
    public string region { get; set; } = string.Empty;
    public string ncosting { get; set; } = string.Empty;
    public string func { get; set; } = string.Empty;
    public decimal gl_acct { get; set; }
    public decimal link_no { get; set; }
    public int proj_no { get; set; }

    /// <summary>
    /// Constants follow the property order; gl-acc and gl-acct are separate quoted identifiers.
    /// </summary>
    internal static class Columns
    {
        public const string gl_acc = "\"gl-acc\"";
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string run_date = "\"run-date\"";
        public const string det_amount = "\"det-amount\"";
        public const string det_flag = "\"det-flag\"";
        public const string function = "\"function\"";
        public const string period = "\"period\"";
        public const string po_sys = "\"po-sys\"";
        public const string grad_nr = "\"grad-nr\"";
        public const string fund = "\"fund\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string func = "\"func\"";
        public const string gl_acct = "\"gl-acct\"";
        public const string link_no = "\"link-no\"";
        public const string proj_no = "\"proj-no\"";
    }

}
