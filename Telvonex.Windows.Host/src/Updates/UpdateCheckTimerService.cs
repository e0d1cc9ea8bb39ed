using Microsoft.Extensions.Options;

namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// Runs one update-check cycle every configured interval (an hour by default), after a short
/// initial delay.
/// </summary>
public sealed class UpdateCheckTimerService : BackgroundService
{
    /// <summary>
    /// The first cycle waits this long after start-up.
    /// </summary>
    internal static readonly TimeSpan InitialDelay = TimeSpan.FromMinutes(2);

    private readonly IServiceScopeFactory _scopeFactory;
    private readonly IOptionsMonitor<UpdateCheckSettings> _settings;
    private readonly ILogger<UpdateCheckTimerService> _logger;

    public UpdateCheckTimerService(
        IServiceScopeFactory scopeFactory,
        IOptionsMonitor<UpdateCheckSettings> settings,
        ILogger<UpdateCheckTimerService> logger)
    {
        _scopeFactory = scopeFactory;
        _settings = settings;
        _logger = logger;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        try
        {
            await Task.Delay(InitialDelay, stoppingToken);
        }
        catch (OperationCanceledException)
        {
            return;
        }

        while (!stoppingToken.IsCancellationRequested)
        {
            // Settings are re-read on each pass, so the Enabled and interval changes take effect
            // without a restart.
            var current = _settings.CurrentValue;

            if (current.Enabled)
            {
                await RunOnceAsync(stoppingToken);
            }

            // Disabled checks still loop at the interval, so re-enabling takes effect at the next
            // wake-up.
            var interval = current.IntervalMinutes > 0 ? current.IntervalMinutes : 60;

            try
            {
                await Task.Delay(TimeSpan.FromMinutes(interval), stoppingToken);
            }
            catch (OperationCanceledException)
            {
                break;
            }
        }
    }

    private async Task RunOnceAsync(CancellationToken cancellationToken)
    {
        try
        {
            // A new scope per cycle, because the job and its dependencies are resolved per run
            // rather than held by this singleton.
            using var scope = _scopeFactory.CreateScope();
            var job = scope.ServiceProvider.GetRequiredService<UpdateCheckJob>();
            await job.ExecuteAsync(cancellationToken);
        }
        catch (OperationCanceledException)
        {
            // Cancellation is rethrown so shutdown ends the loop; any other failure is logged and
            // the next cycle still runs.
            throw;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Update check failed");
        }
    }
}
