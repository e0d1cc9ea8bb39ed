namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetCurrentFinancials;

/// <summary>
/// Query for an employee's current financial detail records in one pay frequency.
/// </summary>
internal record GetCurrentFinancialsQuery
{
    public required int EmpCode { get; init; }
    public required string PayFrequency { get; init; }
}
