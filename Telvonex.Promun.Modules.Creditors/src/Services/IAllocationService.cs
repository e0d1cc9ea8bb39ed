using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Services;

/// <summary>
/// Derives the GL allocations of a transaction from its purchase order lines.
/// </summary>
internal interface IAllocationService
{
    Task<List<CreditorAllocation>> DeriveAllocationsFromPurchaseOrderAsync(
        int company,
        int batchNumber,
        int transactionNumber,
        decimal creditorAccount,
        string batchType,
        int orderNumber,
        string orderType,
        CancellationToken cancellationToken = default);
}
