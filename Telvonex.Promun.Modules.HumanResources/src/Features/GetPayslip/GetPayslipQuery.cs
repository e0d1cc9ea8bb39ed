namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetPayslip;

/// <summary>
/// Query to retrieve the payslip for a specific employee.
/// </summary>
internal record GetPayslipQuery
{
    /// <summary>Employee code.</summary>
    public required int EmpCode { get; init; }

    /// <summary>
    /// Optional target month. When omitted, the current month is used.
    /// </summary>
    public DateTime? TargetDate { get; init; }
}
