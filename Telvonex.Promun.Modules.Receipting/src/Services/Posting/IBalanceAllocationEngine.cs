using Telvonex.Dalrofen.Modules.Receipting.Persistence;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting;

/// <summary>
///     Engine for allocating debtor payments across balance buckets.
///     Allocates payment amounts to outstanding debtor balances using configured allocation order.
/// </summary>
internal interface IBalanceAllocationEngine
{
    /// <summary>
    ///     Allocates a receipt line amount across debtor balance buckets.
    /// </summary>
    /// <param name="accountNumber">Debtor account number.</param>
    /// <param name="paymentAmount">Receipt line amount to allocate.</param>
    /// <param name="incomeCode">Validated GL-card income category.</param>
    /// <param name="balances">Balance rows loaded by the caller.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Balance allocations.</returns>
    Task<List<BalanceAllocation>> AllocatePaymentAsync(
        decimal accountNumber,
        decimal paymentAmount,
        string incomeCode,
        List<DebtorBalance> balances,
        CancellationToken cancellationToken = default);
}
