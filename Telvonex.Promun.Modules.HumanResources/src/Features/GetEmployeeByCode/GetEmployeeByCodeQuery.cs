namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeByCode;

/// <summary>
/// Query to get an employee by employee code; leavers are excluded unless asked for.
/// </summary>
internal record GetEmployeeByCodeQuery
{
    public required int EmpCode { get; init; }
    public bool IncludeLeavers { get; init; } = false;
}
