/*
 * Maps one PUB.lvbal row to a typed object. Each property is paired with a same-named constant
 * holding its quoted column name, so query text can name hyphenated columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.lvbal", "hrs", Description = "Leave Balance")]
internal class Lvbal
{
    internal static class Columns
    {
        /// <summary>
        /// Each name is wrapped in double quotes because SQL would read an unquoted name such as
        /// lvb-emp-code as a subtraction.
        /// </summary>
        public const string lvb_emp_code = "\"lvb-emp-code\"";
        public const string lvb_type = "\"lvb-type\"";
        public const string lvb_po_sys = "\"lvb-po-sys\"";
        public const string lvb_f_accum = "\"lvb-f-accum\"";
        public const string lvb_h_accum = "\"lvb-h-accum\"";
        public const string lvb_last_cr_date = "\"lvb-last-cr-date\"";
        public const string lvb_comp_accum = "\"lvb-comp-accum\"";
        public const string lvb_st_cr_date = "\"lvb-st-cr-date\"";
        public const string lvb_start_comp_date = "\"lvb-start-comp-date\"";
        public const string lvb_pay_freq = "\"lvb-pay-freq\"";
        public const string lvb_comp_total = "\"lvb-comp-total\"";
    }

    public int lvb_emp_code { get; set; }
    public string lvb_type { get; set; } = string.Empty;
    public string lvb_po_sys { get; set; } = string.Empty;
    public decimal lvb_f_accum { get; set; }
    public decimal lvb_h_accum { get; set; }
    /// <summary>
    /// Date properties start at DateTime.MinValue instead of null, so an unset date is a real value
    /// that callers must check for.
    /// </summary>
    public DateTime lvb_last_cr_date { get; set; } = DateTime.MinValue;
    public decimal lvb_comp_accum { get; set; }
    public DateTime lvb_st_cr_date { get; set; } = DateTime.MinValue;
    public DateTime lvb_start_comp_date { get; set; } = DateTime.MinValue;
    public string lvb_pay_freq { get; set; } = string.Empty;
    public decimal lvb_comp_total { get; set; }
}
