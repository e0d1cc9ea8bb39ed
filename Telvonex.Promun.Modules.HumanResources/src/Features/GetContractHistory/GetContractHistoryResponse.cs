using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetContractHistory;

/// <summary>
/// Wraps the contract list returned for one employee.
/// </summary>
internal record GetContractHistoryResponse(List<ContractHistory> Contracts);
