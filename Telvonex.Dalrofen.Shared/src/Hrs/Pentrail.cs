/*
 * Holds one PUB.pentrail audit row: company, pension number and employee code, a del_add_adj text,
 * the status code, and the salary before and after, with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.pentrail", "hrs", Description = "Pension Master audit trail")]
internal class Pentrail
{
    public int company { get; set; }
    
    public int pens_num { get; set; }
    
    public int emp_code { get; set; }
    
    public string del_add_adj { get; set; } = string.Empty;
    
    public string status_code { get; set; } = string.Empty;
    
    /// <summary>
    /// The change itself is not stored; it is the difference between new_salary and old_salary, so
    /// going from 1200.00 to 1350.00 is a change of 150.00.
    /// </summary>
    public decimal old_salary { get; set; }
    
    public decimal new_salary { get; set; }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string pens_num = "\"pens-num\"";
        public const string emp_code = "\"emp-code\"";
        public const string del_add_adj = "\"del-add-adj\"";
        public const string status_code = "\"status-code\"";
        public const string old_salary = "\"old-salary\"";
        public const string new_salary = "\"new-salary\"";
    }
}
