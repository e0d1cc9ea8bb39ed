/*
 * Represents one row of the PUB.mhhtdh table as typed properties, with a nested Columns class
 * supplying the quoted SQL name of each column. Each column name is the property name with
 * underscores turned into hyphens. The exceptions are curr_code, xchg_rate and curr_amount, whose
 * column names keep the underscore.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>Loan Transaction File. (Housing Transaction History)</summary>
[TableMetadata("PUB.mhhtdh", "inc", Description = "Loan Transaction File. (Housing Transaction History)")]
internal class Mhhtdh
{
    public int scheme { get; set; }
    public decimal acc { get; set; }
    public int seq_no { get; set; }
    /// <summary>
    /// tr_date, eff_date and eff_datetime all start at DateTime.MinValue, so a row built in code
    /// without them carries that value rather than null.
    /// </summary>
    public DateTime tr_date { get; set; } = DateTime.MinValue;
    public int dt { get; set; }
    public string @ref { get; set; } = string.Empty;
    public decimal amt { get; set; }
    public decimal sund_amt { get; set; }
    public decimal curr_bal { get; set; }
    /// <summary>
    /// Amounts and balances such as amt, curr_bal and capt_bal are decimal, so they hold exact
    /// decimal fractions without binary rounding.
    /// </summary>
    public decimal capt_bal { get; set; }
    public int pay_no { get; set; }
    public int company { get; set; }
    public string signon { get; set; } = string.Empty;
    public int led_seq_no { get; set; }
    public int period { get; set; }
    public string prog { get; set; } = string.Empty;
    /// <summary>
    /// gl_acct_no and link_no are decimal rather than int, so they can hold values beyond the int
    /// range; their columns are gl-acct-no and link-no.
    /// </summary>
    public decimal gl_acct_no { get; set; }
    public DateTime eff_date { get; set; } = DateTime.MinValue;
    public decimal link_no { get; set; }
    public string descr { get; set; } = string.Empty;
    public decimal vat { get; set; }
    public string ord_type { get; set; } = string.Empty;
    public int order_no { get; set; }
    public string capt_code { get; set; } = string.Empty;
    public string region { get; set; } = string.Empty;
    public string nproject { get; set; } = string.Empty;
    public string ncosting { get; set; } = string.Empty;
    public string fund { get; set; } = string.Empty;
    public string nitem { get; set; } = string.Empty;
    public string nfunction { get; set; } = string.Empty;
    public string function { get; set; } = string.Empty;
    /// <summary>
    /// eff_datetime maps to its own column, separate from eff_date, so setting one leaves the other
    /// unchanged.
    /// </summary>
    public DateTime eff_datetime { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Per Columns, this property and the next two map to columns whose names contain an underscore
    /// rather than a hyphen.
    /// </summary>
    public string curr_code { get; set; } = string.Empty;
    public decimal xchg_rate { get; set; }
    public decimal curr_amount { get; set; }

    /// <summary>
    /// Each constant keeps its double quotes so it can go into SQL text as is, since hyphenated
    /// names like "seq-no" are not valid unquoted identifiers.
    /// </summary>
    internal static class Columns
    {
        public const string scheme = "\"scheme\"";
        public const string acc = "\"acc\"";
        public const string seq_no = "\"seq-no\"";
        public const string tr_date = "\"tr-date\"";
        public const string dt = "\"dt\"";
        public const string @ref = "\"ref\"";
        public const string amt = "\"amt\"";
        public const string sund_amt = "\"sund-amt\"";
        public const string curr_bal = "\"curr-bal\"";
        public const string capt_bal = "\"capt-bal\"";
        public const string pay_no = "\"pay-no\"";
        public const string company = "\"company\"";
        public const string signon = "\"signon\"";
        public const string led_seq_no = "\"led-seq-no\"";
        public const string period = "\"period\"";
        public const string prog = "\"prog\"";
        public const string gl_acct_no = "\"gl-acct-no\"";
        public const string eff_date = "\"eff-date\"";
        public const string link_no = "\"link-no\"";
        public const string descr = "\"descr\"";
        public const string vat = "\"vat\"";
        public const string ord_type = "\"ord-type\"";
        public const string order_no = "\"order-no\"";
        public const string capt_code = "\"capt-code\"";
        public const string region = "\"region\"";
        public const string nproject = "\"nproject\"";
        public const string ncosting = "\"ncosting\"";
        public const string fund = "\"fund\"";
        public const string nitem = "\"nitem\"";
        public const string nfunction = "\"nfunction\"";
        public const string function = "\"function\"";
        public const string eff_datetime = "\"eff-datetime\"";
        public const string curr_code = "\"curr_code\"";
        public const string xchg_rate = "\"xchg_rate\"";
        public const string curr_amount = "\"curr_amount\"";
    }
}
