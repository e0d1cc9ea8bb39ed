using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Cache for billing period calculations - shared within same batch
/// </summary>
internal interface IBillingPeriodsCache
{
    /// <summary>
    /// The count defaults to 12 billing periods; callers in the same batch share the cached result
    /// instead of recalculating it.
    /// </summary>
    Task<IReadOnlyList<BillingCycle>> GetBillingPeriodsAsync(
        int count = 12,
        CancellationToken cancellationToken = default);
}
