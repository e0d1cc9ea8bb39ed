using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Persistence;

/// <summary>
/// GL allocations of creditors batch transactions (crdacf).
/// </summary>
internal interface IAllocationRepository
{
    Task AddAllocationsAsync(List<CreditorAllocation> allocations, CancellationToken cancellationToken = default);
}
