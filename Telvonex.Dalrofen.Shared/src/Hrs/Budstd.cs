/*
 * Holds one row of PUB.budstd: a grad_nr and byear line for an item code, with decimal amounts, a
 * GL account string and several integer counters. The nested Columns class gives each property's
 * quoted, hyphenated column name. Properties are not listed in any key order, and nothing in the
 * class depends on their order.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.budstd", "hrs", Description = "Budget Standard")]
internal class Budstd
{
    public decimal adj_tp { get; set; }
    public decimal amt_tp { get; set; }
    public decimal arr_amt { get; set; }
    public int arr_no { get; set; }
    public decimal arr_tp { get; set; }
    public string gl_acc { get; set; } = string.Empty;
    public decimal inp_tp { get; set; }
    public int item_code { get; set; }
    public int ntp { get; set; }
    public int ntt { get; set; }
    public string @ref { get; set; } = string.Empty;
    public decimal std_amt { get; set; }
    public decimal ytd_amt { get; set; }
    public string grad_nr { get; set; } = string.Empty;
    public int byear { get; set; }
    public int ntn { get; set; }
    public int nto { get; set; }

    
    /// <summary>
    /// Each constant shares its property's name, so a rename should change both to keep them in
    /// step. Only the values carry the hyphens and quotes.
    /// </summary>
    internal static class Columns
    {
        public const string adj_tp = "\"adj-tp\"";
        public const string amt_tp = "\"amt-tp\"";
        public const string arr_amt = "\"arr-amt\"";
        public const string arr_no = "\"arr-no\"";
        public const string arr_tp = "\"arr-tp\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string inp_tp = "\"inp-tp\"";
        public const string item_code = "\"item-code\"";
        public const string ntp = "\"ntp\"";
        public const string ntt = "\"ntt\"";
        public const string @ref = "\"ref\"";
        public const string std_amt = "\"std-amt\"";
        public const string ytd_amt = "\"ytd-amt\"";
        public const string grad_nr = "\"grad-nr\"";
        public const string byear = "\"byear\"";
        public const string ntn = "\"ntn\"";
        public const string nto = "\"nto\"";
    }
}
