/*
 * Maps PUB.csrcom, a person or party row. It holds a name, three address lines, postal code,
 * phone, cell, fax, email and ID number, plus numeric links to a company, a department and an
 * employee code. Columns marks no key field.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrcom", "hrs", Description = "Complaint Master File")]
internal class Csrcom
{
    /// <summary>
    /// Every text field starts empty, so a fresh instance carries no null strings until a caller
    /// assigns one.
    /// </summary>
    public string com_name { get; set; } = string.Empty;
    public string com_addr1 { get; set; } = string.Empty;
    public string com_addr2 { get; set; } = string.Empty;
    public string com_addr3 { get; set; } = string.Empty;
    public string com_pcode { get; set; } = string.Empty;
    public string com_tel { get; set; } = string.Empty;
    public string com_idno { get; set; } = string.Empty;
    /// <summary>
    /// company and com_companyID are separate integer columns.
    /// </summary>
    public int company { get; set; }
    public string email { get; set; } = string.Empty;
    public int com_no { get; set; }
    public int com_department_no { get; set; }
    public string com_post { get; set; } = string.Empty;
    public string com_level { get; set; } = string.Empty;
    public string com_promun_login { get; set; } = string.Empty;
    public string cell { get; set; } = string.Empty;
    /// <summary>
    /// com_payroll is a boolean flag stored beside com_emp_code; they start as false and zero.
    /// </summary>
    public bool com_payroll { get; set; }
    public int com_emp_code { get; set; }
    /// <summary>
    /// com_companyID is the only mixed-case name in this class. Its quoted column keeps the
    /// capitals, and in standard SQL a quoted identifier must match case exactly.
    /// </summary>
    public int com_companyID { get; set; }
    public string fax { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string com_name = "\"com-name\"";
        public const string com_addr1 = "\"com-addr1\"";
        public const string com_addr2 = "\"com-addr2\"";
        public const string com_addr3 = "\"com-addr3\"";
        public const string com_pcode = "\"com-pcode\"";
        public const string com_tel = "\"com-tel\"";
        public const string com_idno = "\"com-idno\"";
        public const string company = "\"company\"";
        public const string email = "\"email\"";
        public const string com_no = "\"com-no\"";
        public const string com_department_no = "\"com-department-no\"";
        public const string com_post = "\"com-post\"";
        public const string com_level = "\"com-level\"";
        public const string com_promun_login = "\"com-promun-login\"";
        public const string cell = "\"cell\"";
        public const string com_payroll = "\"com-payroll\"";
        public const string com_emp_code = "\"com-emp-code\"";
        public const string com_companyID = "\"com-companyID\"";
        public const string fax = "\"fax\"";
    }
}
