/*
 * Maps one row of the PUB.budpost table to a property bag and keeps the table's quoted column
 * names beside it. Each property spelled with underscores has a constant of the same name in the
 * nested Columns class. That constant's value is the hyphenated column name already wrapped in
 * double quotes, so code building SQL text can refer to columns by their C# names. String
 * properties start as string.Empty and the date starts as DateTime.MinValue, so a freshly built
 * instance holds no nulls.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// The attribute records PUB.budpost, not the class name Budpost, as this type's table, together
/// with the "hrs" argument.
/// </summary>
[TableMetadata("PUB.budpost", "hrs", Description = "Budget Post")]
internal class Budpost
{
    public int byear { get; set; }
    
    public string grad_nr { get; set; } = string.Empty;
    public string po_sys { get; set; } = string.Empty;
    public string occupation { get; set; } = string.Empty;
    public int dept { get; set; }
    public int division { get; set; }
    public int section { get; set; }
    public int unit { get; set; }
    public bool po_budget_ind { get; set; }
    public bool po_vacant { get; set; }
    public bool po_frozen { get; set; }
    /// <summary>
    /// This is a non-nullable DateTime, so an unset value reads as DateTime.MinValue; a check for a
    /// missing date compares with that value, not with null.
    /// </summary>
    public DateTime dead_post_date { get; set; } = DateTime.MinValue;
    public string scale { get; set; } = string.Empty;
    public string budget_scale { get; set; } = string.Empty;
    public int function { get; set; }
    public string po_budget_major { get; set; } = string.Empty;
    public string po_minor { get; set; } = string.Empty;
    public int workdays { get; set; }
    /// <summary>
    /// Hours are decimal rather than int, so fractional hours such as 7.5 per day are kept exactly.
    /// </summary>
    public decimal po_hours { get; set; }
    public decimal po_hours_day { get; set; }
    public bool po_time { get; set; }
    public int po_exper { get; set; }
    public int st_page { get; set; }
    public int sc_level { get; set; }
    public string parent { get; set; } = string.Empty;
    public string region { get; set; } = string.Empty;
    public string budparent { get; set; } = string.Empty;
    public int cost_centre { get; set; }
    public string vacant_rules { get; set; } = string.Empty;
    public bool responsible_head { get; set; }
    public string post_cat { get; set; } = string.Empty;


    /// <summary>
    /// Column names contain hyphens, which an unquoted SQL identifier cannot hold, so each value
    /// already carries its double quotes. For example, Columns.po_hours_day is the 14-character
    /// text "po-hours-day" including both quotes. Put these into SQL as they are, without quoting
    /// them again.
    /// </summary>
    internal static class Columns
    {
        public const string byear = "\"byear\"";
        public const string grad_nr = "\"grad-nr\"";
        public const string po_sys = "\"po-sys\"";
        public const string occupation = "\"occupation\"";
        public const string dept = "\"dept\"";
        public const string division = "\"division\"";
        public const string section = "\"section\"";
        public const string unit = "\"unit\"";
        public const string po_budget_ind = "\"po-budget-ind\"";
        public const string po_vacant = "\"po-vacant\"";
        public const string po_frozen = "\"po-frozen\"";
        public const string dead_post_date = "\"dead-post-date\"";
        public const string scale = "\"scale\"";
        public const string budget_scale = "\"budget-scale\"";
        public const string function = "\"function\"";
        public const string po_budget_major = "\"po-budget-major\"";
        public const string po_minor = "\"po-minor\"";
        public const string workdays = "\"workdays\"";
        public const string po_hours = "\"po-hours\"";
        public const string po_hours_day = "\"po-hours-day\"";
        public const string po_time = "\"po-time\"";
        public const string po_exper = "\"po-exper\"";
        public const string st_page = "\"st-page\"";
        public const string sc_level = "\"sc-level\"";
        public const string parent = "\"parent\"";
        public const string region = "\"region\"";
        public const string budparent = "\"budparent\"";
        public const string cost_centre = "\"cost-centre\"";
        public const string vacant_rules = "\"vacant-rules\"";
        public const string responsible_head = "\"responsible-head\"";
        public const string post_cat = "\"post-cat\"";
    }
}
