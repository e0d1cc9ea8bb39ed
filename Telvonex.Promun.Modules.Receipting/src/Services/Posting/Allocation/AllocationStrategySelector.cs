/*
 * Picks the allocation strategy named by the business rules' AutoAllocationMethod from the
 * injected strategies, matching names case-insensitively. When no strategy matches, it logs a
 * warning that lists the registered names and falls back to PriorityList.
 */
using Telvonex.Dalrofen.Modules.Receipting.Configuration;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting.Allocation;

/// <summary>Promun delegate selection with a single name-keyed DI strategy map.</summary>
internal class AllocationStrategySelector : IAllocationStrategySelector
{
    private readonly IReadOnlyDictionary<string, IAllocationStrategy> _strategies;
    private readonly IBusinessRulesService _businessRules;
    private readonly ILogger<AllocationStrategySelector> _logger;

    public AllocationStrategySelector(
        IEnumerable<IAllocationStrategy> strategies,
        IBusinessRulesService businessRules,
        ILogger<AllocationStrategySelector> logger)
    {
        // ToDictionary throws if two strategies have names that differ only by case, so each name
        // must be unique ignoring case.
        _strategies = strategies.ToDictionary(s => s.Name, StringComparer.OrdinalIgnoreCase);
        _businessRules = businessRules ?? throw new ArgumentNullException(nameof(businessRules));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public Task<IAllocationStrategy> GetActiveStrategyAsync(CancellationToken cancellationToken = default)
    {
        // An unset method is treated as PriorityList.
        var configured = _businessRules.AutoAllocationMethod ?? "PriorityList";

        if (_strategies.TryGetValue(configured, out var strategy))
            return Task.FromResult(strategy);

        _logger.LogWarning(
            "Configured allocation strategy '{Configured}' not registered. Falling back to PriorityList. Available: {Available}",
            configured, string.Join(", ", _strategies.Keys));

        // This indexer throws KeyNotFoundException if no strategy named PriorityList is
        // registered.
        return Task.FromResult(_strategies["PriorityList"]);
    }
}
