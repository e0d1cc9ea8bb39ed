using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Application-static billing cycle cache backed by the shared <c>munthf</c> billing history
/// table. Cache entries are shared across tenants because billing cycle boundaries are
/// tenant-agnostic and static between billing-calendar updates. Entries are keyed by
/// <c>count</c> so a 12-period request and a 6-period request don't clobber each other.
/// Thread-safe via SemaphoreSlim; constructor-injects ILogger for trace breadcrumbs.
/// </summary>
internal sealed class BillingPeriodsCache : IBillingPeriodsCache
{
    private static readonly TimeSpan CacheDuration = TimeSpan.FromHours(1);

    private readonly IServiceScopeFactory _scopeFactory;
    private readonly ILogger<BillingPeriodsCache> _logger;
    private readonly SemaphoreSlim _lock = new(1, 1);
    private readonly Dictionary<int, (IReadOnlyList<BillingCycle> Cycles, DateTimeOffset ExpiresAt)> _entries = new();

    public BillingPeriodsCache(IServiceScopeFactory scopeFactory, ILogger<BillingPeriodsCache> logger)
    {
        _scopeFactory = scopeFactory ?? throw new ArgumentNullException(nameof(scopeFactory));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Each distinct count is a separate entry with its own query. Expired entries are replaced on
    /// the next request, never removed.
    /// </summary>
    public async Task<IReadOnlyList<BillingCycle>> GetBillingPeriodsAsync(
        int count = 12,
        CancellationToken cancellationToken = default)
    {
        var now = DateTimeOffset.UtcNow;

        if (_entries.TryGetValue(count, out var entry) && now < entry.ExpiresAt)
        {
            return entry.Cycles;
        }

        // Cancellation while waiting throws before the try, so Release is not called for a lock
        // never taken.
        await _lock.WaitAsync(cancellationToken);
        try
        {
            // Re-read after waiting so expiry runs from load time, not arrival time.
            now = DateTimeOffset.UtcNow;
            // Callers queued behind a refresh find the new entry here, so one expiry causes one
            // query.
            if (_entries.TryGetValue(count, out entry) && now < entry.ExpiresAt)
            {
                return entry.Cycles;
            }

            _logger.LogDebug("Refreshing billing periods cache from munthf (count={Count})", count);

            // The repository comes from a fresh scope disposed after the query instead of being
            // held by this long-lived cache.
            await using var scope = _scopeFactory.CreateAsyncScope();
            var configRepository = scope.ServiceProvider.GetRequiredService<IConfigurationRepository>();
            // If this throws nothing is stored and the lock is still released, so the next caller
            // retries.
            var cycles = await configRepository.GetBillingPeriodsAsync(count, cancellationToken);

            var expiresAt = now.Add(CacheDuration);
            _entries[count] = (cycles, expiresAt);

            _logger.LogInformation(
                "Billing periods cache refreshed: {Count} periods returned (requested {Requested}), expires at {ExpiresAt:HH:mm}",
                cycles.Count, count, expiresAt);

            return cycles;
        }
        finally
        {
            _lock.Release();
        }
    }
}
