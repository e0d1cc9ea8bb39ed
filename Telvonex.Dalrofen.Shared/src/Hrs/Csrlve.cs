/*
 * Maps PUB.csrlve leave rows. Each holds a leave type, an employee code, start and end moments
 * split into date and time, a remark, an approval flag and approver, a company, a leave code, and
 * a standby type and code.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrlve", "hrs", Description = "csrlve. (Leave table)")]
internal class Csrlve
{
    public string leave_type { get; set; } = string.Empty;
    public int emp_code { get; set; }
    public DateTime st_date { get; set; } = DateTime.MinValue;
    public string st_time { get; set; } = string.Empty;
    public DateTime end_date { get; set; } = DateTime.MinValue;
    public string end_time { get; set; } = string.Empty;
    /// <summary>
    /// Remark and Approved keep their capitals, and so do their quoted column names; standard SQL
    /// matches quoted names case for case.
    /// </summary>
    public string Remark { get; set; } = string.Empty;
    public bool Approved { get; set; }
    public int approved_by { get; set; }
    public int company { get; set; }
    public int lve_code { get; set; }
    /// <summary>
    /// standby_code is text here, while Csrdpt holds a standby_code as an int.
    /// </summary>
    public string standby_type { get; set; } = string.Empty;
    public string standby_code { get; set; } = string.Empty;

    /// <summary>
    /// Only emp_code is marked as a key, so by that marking emp_code alone identifies a row.
    /// </summary>
    internal static class Columns
    {
        // Primary Keys
        public const string emp_code = "\"emp-code\"";
        // Non-Primary Key Columns
        public const string leave_type = "\"leave-type\"";
        public const string st_date = "\"st-date\"";
        public const string st_time = "\"st-time\"";
        public const string end_date = "\"end-date\"";
        public const string end_time = "\"end-time\"";
        public const string Remark = "\"Remark\"";
        public const string Approved = "\"Approved\"";
        public const string approved_by = "\"approved-by\"";
        public const string company = "\"company\"";
        public const string lve_code = "\"lve-code\"";
        public const string standby_type = "\"standby-type\"";
        public const string standby_code = "\"standby-code\"";
    }
}
