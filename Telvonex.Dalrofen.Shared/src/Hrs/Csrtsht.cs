/*
 * Maps one row of the PUB.csrtsht table in the hrs group to a plain object with settable
 * properties, and pairs it with a nested Columns class holding the matching column names for
 * building queries. Property names swap each hyphen of a column name for an underscore, so code
 * reads a value through the property and names it in SQL through the Columns constant of the same
 * name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrtsht", "hrs", Description = "csrtsht. (Timesheets)")]
internal class Csrtsht
{
    public int emp_code { get; set; }
    /// <summary>
    /// Starts at DateTime.MinValue rather than null, so an unset date is a real but extreme value
    /// that callers must test for explicitly.
    /// </summary>
    public DateTime create_date { get; set; } = DateTime.MinValue;
    public string job_card { get; set; } = string.Empty;
    public string receipt_no { get; set; } = string.Empty;
    public string client { get; set; } = string.Empty;
    public string description { get; set; } = string.Empty;
    public decimal tariff { get; set; }
    public string invoice_no { get; set; } = string.Empty;
    public int company { get; set; }
    public int iss_no { get; set; }
    public int act_no { get; set; }
    /// <summary>
    /// Start and end times are held as text, not as DateTime, so no parsing or range check happens
    /// here.
    /// </summary>
    public string start_time { get; set; } = string.Empty;
    public string end_time { get; set; } = string.Empty;
    public string pass_code { get; set; } = string.Empty;
    public bool billable { get; set; }

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string create_date = "\"create-date\"";
        public const string job_card = "\"job-card\"";
        public const string receipt_no = "\"receipt-no\"";
        public const string client = "\"client\"";
        public const string description = "\"description\"";
        public const string tariff = "\"tariff\"";
        public const string invoice_no = "\"invoice-no\"";
        public const string company = "\"company\"";
        public const string iss_no = "\"iss-no\"";
        public const string act_no = "\"act-no\"";
        public const string start_time = "\"start-time\"";
        public const string end_time = "\"end-time\"";
        public const string pass_code = "\"pass-code\"";
        public const string billable = "\"billable\"";
    }
}
