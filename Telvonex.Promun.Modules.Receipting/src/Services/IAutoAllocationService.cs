using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Shared.Exceptions;

namespace Telvonex.Dalrofen.Modules.Receipting.Services;

/// <summary>
/// Service for automatically allocating receipt amounts to consumer debt.
/// 
/// This service handles the logic of distributing a receipt payment across
/// multiple debt categories based on configurable allocation strategies.
/// </summary>
internal interface IAutoAllocationService
{
    /// <summary>
    /// Returns the receipt with its allocations spread over the consumer's debt categories.
    /// </summary>
    Task<Receipt> ProcessAutoAllocationAsync(Receipt receipt, CancellationToken cancellationToken = default);
    /// <summary>
    /// Fills debts one after another in configured priority order until the amount runs out.
    /// </summary>
    Task<List<ConsumerAllocation>> AllocateByPriorityListAsync(AutoAllocation autoAllocation, CancellationToken cancellationToken = default);
    /// <summary>
    /// Spreads the amount across debts by configured ratios.
    /// </summary>
    Task<List<ConsumerAllocation>> AllocateByRatioAsync(AutoAllocation autoAllocation, CancellationToken cancellationToken = default);
}
