namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetLeaveBalances;

/// <summary>
/// Query to retrieve leave balances by employee code and optional pay frequency.
/// </summary>
internal record GetLeaveBalancesQuery
{
    /// <summary>Employee code.</summary>
    public required int EmpCode { get; init; }

    /// <summary>Optional pay frequency filter.</summary>
    public string? PayFrequency { get; init; }
}
