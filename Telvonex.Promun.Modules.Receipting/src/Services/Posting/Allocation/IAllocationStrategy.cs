/*
 * Defines swappable allocation ordering policies: a selector returns the active
 * IAllocationStrategy, whose AllocateAsync splits one line amount for an account and income code
 * across caller-supplied balances, given as a read-only list, and returns BalanceAllocation rows.
 */
using Telvonex.Dalrofen.Modules.Receipting.Persistence;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting.Allocation;

/// <summary>Ordering policy for receipt-allocation balances.</summary>
internal interface IAllocationStrategy
{
    string Name { get; }

    Task<List<BalanceAllocation>> AllocateAsync(
        decimal accountNumber,
        decimal lineAmount,
        string incomeCode,
        IReadOnlyList<DebtorBalance> balances,
        CancellationToken cancellationToken);
}

/// <summary>Selects the site-level allocation strategy.</summary>
internal interface IAllocationStrategySelector
{
    Task<IAllocationStrategy> GetActiveStrategyAsync(CancellationToken cancellationToken = default);
}
