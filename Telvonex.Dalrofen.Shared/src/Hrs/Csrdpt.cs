/*
 * Maps PUB.csrdpt department rows keyed by department number. Each holds a description, an issue
 * controller and its control type, a company and a standby code.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrdpt", "hrs", Description = "Helpdesk Departments")]
internal class Csrdpt
{
    public int department_no { get; set; }
    public string description { get; set; } = string.Empty;
    /// <summary>
    /// iss_controller and iss_control_type are both text, and Csriss carries columns with the same
    /// names.
    /// </summary>
    public string iss_controller { get; set; } = string.Empty;
    public string iss_control_type { get; set; } = string.Empty;
    public int company { get; set; }
    /// <summary>
    /// standby_code is an int here but a string in Csrlve.
    /// </summary>
    public int standby_code { get; set; }

    internal static class Columns
    {
        // Primary Keys
        public const string department_no = "\"department-no\"";
        // Non-Primary Key Columns
        public const string description = "\"description\"";
        public const string company = "\"company\"";
        public const string iss_controller = "\"iss-controller\"";
        public const string iss_control_type = "\"iss-control-type\"";
        public const string standby_code = "\"standby-code\"";
    }
}
