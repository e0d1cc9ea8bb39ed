/*
 * Waits out a shutdown by polling Hangfire's monitoring API once per second until no jobs are
 * processing or the timeout passes. WaitForJobsAsync calls GetRunningJobsCountAsync on each pass,
 * which reads the process-wide JobStorage.Current, so the class keeps no state beyond its logger.
 */
using Telvonex.Windows.Host.Abstractions;
using Hangfire;
using Hangfire.Storage.Monitoring;
using Microsoft.Extensions.Logging;

namespace Telvonex.Windows.Host.HangfireIntegration;

/// <summary>
/// <see cref="IGracefulShutdownService"/> implementation that polls Hangfire workers until they go idle or a timeout elapses.
/// </summary>
public class HangfireGracefulShutdownService : IGracefulShutdownService
{
    private readonly ILogger<HangfireGracefulShutdownService> _logger;

    public HangfireGracefulShutdownService(ILogger<HangfireGracefulShutdownService> logger)
    {
        _logger = logger;
    }

    /// <inheritdoc />
    public async Task<bool> WaitForJobsAsync(TimeSpan timeout, CancellationToken cancellationToken = default)
    {
        _logger.LogInformation("Starting graceful shutdown. Maximum wait time: {Timeout}", timeout);

        var startTime = DateTimeOffset.UtcNow;
        var pollingInterval = TimeSpan.FromSeconds(1);

        // The deadline is checked before each poll, so a zero or negative timeout skips the loop
        // and returns false after one final count.
        while (DateTimeOffset.UtcNow - startTime < timeout)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                _logger.LogWarning("Graceful shutdown cancelled.");
                return false;
            }

            // A failed or unavailable count comes back as 0, which ends the wait with true.
            var runningCount = await GetRunningJobsCountAsync(cancellationToken);

            // Only count running jobs, not pending ones
            if (runningCount == 0)
            {
                _logger.LogInformation("All jobs completed. Graceful shutdown can proceed.");
                return true;
            }

            var elapsed = DateTimeOffset.UtcNow - startTime;
            var remaining = timeout - elapsed;

            _logger.LogInformation(
                "Waiting for {Count} job(s) to complete. Elapsed: {Elapsed:mm\\:ss}, Remaining: {Remaining:mm\\:ss}",
                runningCount, elapsed, remaining);

            // Cancellation during this delay throws instead of returning false; only a token
            // already cancelled at the loop head yields false.
            await Task.Delay(pollingInterval, cancellationToken);
        }

        // With a 3-second timeout and one stuck job, polls happen near 0s, 1s and 2s, then this
        // count feeds only the warning.
        var finalCount = await GetRunningJobsCountAsync(cancellationToken);
        _logger.LogWarning(
            "Graceful shutdown timeout reached with {Count} job(s) still running. Forcing shutdown.",
            finalCount);

        return false;
    }

    /// <inheritdoc />
    public Task<int> GetRunningJobsCountAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            var monitoringApi = JobStorage.Current?.GetMonitoringApi();
            if (monitoringApi is null)
            {
                _logger.LogWarning("Hangfire monitoring API is not available. Assuming no running jobs.");
                return Task.FromResult(0);
            }

            // Requesting from index 0 up to int.MaxValue covers every processing job; only the
            // count is used.
            var processingJobs = monitoringApi.ProcessingJobs(0, int.MaxValue);
            return Task.FromResult(processingJobs.Count);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error getting running jobs count from Hangfire monitoring API.");
            return Task.FromResult(0);
        }
    }
}
