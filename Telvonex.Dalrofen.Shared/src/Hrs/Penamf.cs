/*
 * Models one member row of the PUB.penamf pensions master file: company, pension number and linked
 * employee code, then names, initials, sex, id number and dependant count, then birth, join and
 * contribution dates, a status code and type, salaries, and contribution totals in mtd, ytd and
 * ltd forms. The status_code column name also appears in Pensmf and Pentrail, and company and
 * pens_num also appear in Pentdf and Pentrail. Quoted column names for queries sit in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.penamf", "hrs", Description = "Pensions Master File")]
internal class Penamf
{
    public int company { get; set; }
    
    public int pens_num { get; set; }
    
    public int emp_code { get; set; }
    
    public string pen_surname { get; set; } = string.Empty;
    
    public string pen_names { get; set; } = string.Empty;
    
    public string pen_inits { get; set; } = string.Empty;
    
    public string pen_sex { get; set; } = string.Empty;
    
    /// <summary>
    /// The three dates default to DateTime.MinValue, so a member built without stored dates shows
    /// the earliest DateTime instead of a real birth, join or contribution date.
    /// </summary>
    public DateTime pen_birth_date { get; set; } = DateTime.MinValue;
    
    public DateTime pen_join_date { get; set; } = DateTime.MinValue;
    
    public string status_code { get; set; } = string.Empty;
    
    public string pen_type { get; set; } = string.Empty;
    
    public DateTime pen_contr_date { get; set; } = DateTime.MinValue;
    
    public decimal pen_start_sal { get; set; }
    
    public decimal pen_salary { get; set; }
    
    /// <summary>
    /// Contribution totals come in mtd, ytd and ltd triples for the pen_emp and pen_crp groups. The
    /// class stores all six independently and never adds one into another, so keeping them
    /// consistent is up to the code that writes them.
    /// </summary>
    public decimal pen_emp_mtd { get; set; }
    
    public decimal pen_emp_ytd { get; set; }
    
    public decimal pen_emp_ltd { get; set; }
    
    public decimal pen_crp_mtd { get; set; }
    
    public decimal pen_crp_ytd { get; set; }
    
    public decimal pen_crp_ltd { get; set; }
    
    public string pen_id_no { get; set; } = string.Empty;
    
    public int pen_num_deps { get; set; }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string pens_num = "\"pens-num\"";
        public const string emp_code = "\"emp-code\"";
        public const string pen_surname = "\"pen-surname\"";
        public const string pen_names = "\"pen-names\"";
        public const string pen_inits = "\"pen-inits\"";
        public const string pen_sex = "\"pen-sex\"";
        public const string pen_birth_date = "\"pen-birth-date\"";
        public const string pen_join_date = "\"pen-join-date\"";
        public const string status_code = "\"status-code\"";
        public const string pen_type = "\"pen-type\"";
        public const string pen_contr_date = "\"pen-contr-date\"";
        public const string pen_start_sal = "\"pen-start-sal\"";
        public const string pen_salary = "\"pen-salary\"";
        public const string pen_emp_mtd = "\"pen-emp-mtd\"";
        public const string pen_emp_ytd = "\"pen-emp-ytd\"";
        public const string pen_emp_ltd = "\"pen-emp-ltd\"";
        public const string pen_crp_mtd = "\"pen-crp-mtd\"";
        public const string pen_crp_ytd = "\"pen-crp-ytd\"";
        public const string pen_crp_ltd = "\"pen-crp-ltd\"";
        public const string pen_id_no = "\"pen-id-no\"";
        public const string pen_num_deps = "\"pen-num-deps\"";
    }
}
