/*
 * Maps PUB.payqual rows as an int employee code plus a string crse_code, with Columns giving the
 * quoted names emp-code and crse-code.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Employee Qualifications File
/// </summary>
[TableMetadata("PUB.payqual", schema: "hrs", Description = "Employee Qualifications File")]
internal class Payqual
{
    public int emp_code { get; set; } = 0;

    public string crse_code { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string crse_code = "\"crse-code\"";
    }
}
