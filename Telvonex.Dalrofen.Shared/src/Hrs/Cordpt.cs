/*
 * Holds one correspondence department row of PUB.cordpt: a department number, description, company
 * number and two cor_control strings, with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.cordpt", "hrs", Description = "Correspondence Department")]
internal class Cordpt
{
    public int department_no { get; set; }
    public string description { get; set; } = string.Empty;
    /// <summary>
    /// company is an int, the same shape as Corcof.company and Comcom.company.
    /// </summary>
    public int company { get; set; }
    public string cor_controller { get; set; } = string.Empty;
    public string cor_control_type { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string department_no = "\"department-no\"";
        public const string description = "\"description\"";
        public const string company = "\"company\"";
        public const string cor_controller = "\"cor-controller\"";
        public const string cor_control_type = "\"cor-control-type\"";
    }
}
