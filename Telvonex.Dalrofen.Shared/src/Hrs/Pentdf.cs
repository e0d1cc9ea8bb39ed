/*
 * Records one PUB.pentdf row, identified by company and pens_num as in Penamf, with a contribution
 * date, a salary and two decimal mtd amounts, plus quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.pentdf", "hrs", Description = "Pension Transaction File")]
internal class Pentdf
{
    public int company { get; set; }
    
    public int pens_num { get; set; }

    /// <summary>
    /// Defaults to DateTime.MinValue when no contribution date is set.
    /// </summary>
    public DateTime contr_date { get; set; } = DateTime.MinValue;

    public decimal tdf_salary { get; set; }
    
    public decimal tdf_emp_mtd { get; set; }
    
    public decimal tdf_crp_mtd { get; set; }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string pens_num = "\"pens-num\"";
        public const string contr_date = "\"contr-date\"";
        public const string tdf_salary = "\"tdf-salary\"";
        public const string tdf_emp_mtd = "\"tdf-emp-mtd\"";
        public const string tdf_crp_mtd = "\"tdf-crp-mtd\"";
    }
}
