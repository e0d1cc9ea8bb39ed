namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetContractHistory;

/// <summary>
/// Query for an employee's contract history.
/// </summary>
internal record GetContractHistoryQuery
{
    public required int EmpCode { get; init; }
}
