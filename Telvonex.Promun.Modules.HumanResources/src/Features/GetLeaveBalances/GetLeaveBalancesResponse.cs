using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetLeaveBalances;

/// <summary>
/// Response containing the collection of leave balances.
/// Returned by the GetLeaveBalances slice handler.
/// </summary>
internal record GetLeaveBalancesResponse(List<LeaveBalance> LeaveBalances);
