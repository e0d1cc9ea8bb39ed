/*
 * Maps one row of PUB.paygltr in the hrs group to a plain property bag, with the nested Columns
 * class giving each column's double-quoted, hyphenated identifier. A row carries an account, a
 * d_or_c value, a transaction date and amount, and the pay frequency. It also has the same string
 * coding columns and decimal link_no found on Paygldet.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.paygltr", "hrs", Description = "Payroll transactions for general ledger consolidation")]
internal class Paygltr
{
    public string prog_name { get; set; } = string.Empty;
    public string account { get; set; } = string.Empty;
    /// <summary>
    /// d_or_c is free text here; the class does not restrict it to particular values, so any check
    /// on it has to happen elsewhere.
    /// </summary>
    public string d_or_c { get; set; } = string.Empty;
    public DateTime tr_date { get; set; }
    public decimal amount { get; set; }
    public string pay_freq { get; set; } = string.Empty;
    public string po_sys { get; set; } = string.Empty;
    public string fund { get; set; } = string.Empty;
    public string nfunction { get; set; } = string.Empty;
    public string nitem { get; set; } = string.Empty;
    public string nproject { get; set; } = string.Empty;
    public string region { get; set; } = string.Empty;
    public string ncosting { get; set; } = string.Empty;
    public string func { get; set; } = string.Empty;
    /// <summary>
    /// link_no is decimal, not int, the same type Paygldet uses for its link_no column.
    /// </summary>
    public decimal link_no { get; set; }

    /// <summary>
    /// The constants keep the property order; d-or-c needs its quotes because of the hyphens.
    /// </summary>
    internal static class Columns
    {
        public const string prog_name = "\"prog-name\"";
        public const string account = "\"account\"";
        public const string d_or_c = "\"d-or-c\"";
        public const string tr_date = "\"tr-date\"";
        public const string amount = "\"amount\"";
        public const string pay_freq = "\"pay-freq\"";
        public const string po_sys = "\"po-sys\"";
        public const string fund = "\"fund\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string func = "\"func\"";
        public const string link_no = "\"link-no\"";
    }
}
