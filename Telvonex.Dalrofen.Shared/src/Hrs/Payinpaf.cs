/*
 * Carries one row of PUB.payinpaf in the hrs group. For an employee, item and ref, it records a
 * changed field name, the old amount, the program name, the change date and id, a sign-on, recnum,
 * and two decimals, adj_tp and inp_tp. Columns holds the quoted identifier for each.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payinpaf", "hrs", Description = "Audit File for Input this period changes")]
internal class Payinpaf
{
    /// <summary>
    /// adj_tp and inp_tp are independent decimal columns; neither is computed from old_amt in this
    /// class.
    /// </summary>
    public decimal adj_tp { get; set; }
    public DateTime dat_chg { get; set; }
    public int emp_code { get; set; }
    public string field_chg { get; set; } = string.Empty;
    public int item_code { get; set; }
    public decimal old_amt { get; set; }
    public string prog_name { get; set; } = string.Empty;
    public int recnum { get; set; }
    public string @ref { get; set; } = string.Empty;
    public decimal inp_tp { get; set; }
    public string chg_id { get; set; } = string.Empty;
    public string signon { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string adj_tp = "\"adj-tp\"";
        public const string dat_chg = "\"dat-chg\"";
        public const string emp_code = "\"emp-code\"";
        public const string field_chg = "\"field-chg\"";
        public const string item_code = "\"item-code\"";
        public const string old_amt = "\"old-amt\"";
        public const string prog_name = "\"prog-name\"";
        public const string recnum = "\"recnum\"";
        public const string @ref = "\"ref\"";
        public const string inp_tp = "\"inp-tp\"";
        public const string chg_id = "\"chg-id\"";
        public const string signon = "\"signon\"";
    }

}
