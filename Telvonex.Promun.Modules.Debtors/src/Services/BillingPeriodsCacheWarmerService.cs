using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Background service that warms the billing periods cache on startup so the first
/// statement request doesn't have to pay the cold-cache DB round-trip.
/// </summary>
internal sealed class BillingPeriodsCacheWarmerService : BackgroundService
{
    private readonly IBillingPeriodsCache _cache;
    private readonly ILogger<BillingPeriodsCacheWarmerService> _logger;

    public BillingPeriodsCacheWarmerService(
        IBillingPeriodsCache cache,
        ILogger<BillingPeriodsCacheWarmerService> logger)
    {
        _cache = cache ?? throw new ArgumentNullException(nameof(cache));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Only the count-12 entry is warmed, matching the cache's default; other counts load on first
    /// request. There is no retry after a failure.
    /// </summary>
    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        _logger.LogDebug("Warming billing periods cache in background");
        try
        {
            // Exceptions are caught because one escaping ExecuteAsync would, under the default
            // BackgroundServiceExceptionBehavior, stop the host.
            await _cache.GetBillingPeriodsAsync(12, stoppingToken);
        }
        catch (OperationCanceledException)
        {
            // Host shutting down before warm-up completed — expected.
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Billing periods cache warm-up failed; cache will populate on first request");
        }
    }
}
