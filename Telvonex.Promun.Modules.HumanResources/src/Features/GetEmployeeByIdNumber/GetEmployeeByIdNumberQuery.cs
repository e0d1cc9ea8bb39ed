using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeByIdNumber;

/// <summary>
/// Query to get an employee by their ID number
/// </summary>
internal record GetEmployeeByIdNumberQuery
{
    /// <summary>
    /// Gets the employee ID number (required)
    /// </summary>
    public required string IdNumber { get; init; }


    /// <summary>
    /// Gets whether to include leavers (default false)
    /// </summary>
    public bool IncludeLeavers { get; init; } = false;
}
