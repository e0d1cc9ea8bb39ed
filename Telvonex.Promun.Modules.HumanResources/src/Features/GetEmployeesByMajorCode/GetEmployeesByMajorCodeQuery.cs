using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeesByMajorCode;

/// <summary>
/// Query to get employees by major code
/// </summary>
internal record GetEmployeesByMajorCodeQuery
{
    /// <summary>
    /// Gets the major code to filter by (required)
    /// </summary>
    public required string MajorCode { get; init; }


    /// <summary>
    /// Gets the payroll system filter (optional)
    /// </summary>
    public string? PayrollSystem { get; init; }


    /// <summary>
    /// Gets whether to include leavers (default false)
    /// </summary>
    public bool IncludeLeavers { get; init; } = false;
}
