using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeesByDepartment;

/// <summary>
/// Query to get employees by department code
/// </summary>
internal record GetEmployeesByDepartmentQuery
{
    /// <summary>
    /// Gets the department code to filter by (required)
    /// </summary>
    public required int DepartmentCode { get; init; }


    /// <summary>
    /// Gets the payroll system filter (optional)
    /// </summary>
    public string? PayrollSystem { get; init; }


    /// <summary>
    /// Gets whether to include leavers (default false)
    /// </summary>
    public bool IncludeLeavers { get; init; } = false;
}
