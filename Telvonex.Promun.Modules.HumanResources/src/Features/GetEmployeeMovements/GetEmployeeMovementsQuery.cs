using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeMovements;

/// <summary>
/// Query to get movement history for an employee
/// </summary>
internal record GetEmployeeMovementsQuery
{
    /// <summary>
    /// Gets the employee code (required)
    /// </summary>
    public required int EmpCode { get; init; }


    /// <summary>
    /// Gets the start date filter (optional)
    /// </summary>
    public DateTime? FromDate { get; init; }


    /// <summary>
    /// Gets the end date filter (optional)
    /// </summary>
    public DateTime? ToDate { get; init; }
}
