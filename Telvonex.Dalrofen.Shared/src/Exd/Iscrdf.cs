/*
 * Holds one PUB.iscrdf requisition detail line with company, requisition and sequence keys, a
 * stock code, requested and issued quantities and a warehouse. It also stores the approved column
 * as a semicolon-separated string and reads it through approvedValues.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Requisitions Detail Lines
/// </summary>
[TableMetadata("PUB.iscrdf", "exd", Description = "Requisitions Detail Lines")]
internal class Iscrdf
{
    public int company { get; set; }
    public int req_no { get; set; }
    public int seq_no { get; set; }
    public string stk_code { get; set; } = string.Empty;
    public int emp_code { get; set; }
    public int qty { get; set; }
    public string gl_acct_no { get; set; } = string.Empty;
    public int qty_issued { get; set; }
    public string pass_code { get; set; } = string.Empty;
    public string approved { get; set; } = string.Empty;
    /// <summary>
    /// Parses approved on every read into a new list of booleans. Each non-empty piece goes through
    /// bool.TryParse first, which ignores case, and then "yes" in any case or "1" count as true.
    /// Anything else is false, including whitespace, "?", "no" and "0". For example, "yes;?;0;TRUE"
    /// gives [true, false, false, true]. Empty pieces are dropped, so "1;;1" gives two items.
    /// </summary>
    public List<bool> approvedValues
    {
        get
        {
            if (!string.IsNullOrEmpty(this.approved))
            {
                return this.approved.Split(';')
                    .Where(s => !string.IsNullOrEmpty(s))
                    .Select(s => 
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return false;
                        // Handle various boolean representations
                        if (bool.TryParse(s, out var b)) return b;
                        // Check for common boolean representations
                        if (s.ToLower() == "yes" || s == "1" || s.ToLower() == "true") return true;
                        return false;
                    })
                    .ToList();
            }
            return new List<bool>();
        }
    }
    public int whse { get; set; }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string req_no = "\"req-no\"";
        public const string seq_no = "\"seq-no\"";
        public const string stk_code = "\"stk-code\"";
        public const string emp_code = "\"emp-code\"";
        public const string qty = "\"qty\"";
        public const string gl_acct_no = "\"gl-acct-no\"";
        public const string qty_issued = "\"qty-issued\"";
        public const string pass_code = "\"pass-code\"";
        public const string approved = "\"approved\"";
        public const string whse = "\"whse\"";
    }
}
