/*
 * Reports the state of a service whose process is started and stopped outside the host, judging
 * liveness only from the age of the latest heartbeat read from IHostHeartbeatSource.
 * GetStatusAsync reports Stopped when there is no heartbeat or when the heartbeat is older than
 * the configured stale threshold, and Running otherwise. Every status it returns has CanStart,
 * CanStop and CanRestart set to false. StartAsync, StopAsync and RestartAsync touch no process:
 * each logs a warning and returns a Validation error coded ExternallyManaged.
 */
using Telvonex.Windows.Host.Abstractions;
using Telvonex.Windows.Host.Configuration;
using ErrorOr;
using Microsoft.Extensions.Logging;

namespace Telvonex.Windows.Host.Lifecycle;

/// <summary>
/// Lifecycle manager for Heartbeat mode. Reports status based on heartbeat timestamps
/// while acknowledging that the service is externally managed (terminal, deployment tool).
/// 
/// Used during development when Start-Dev.ps1 launches the service. The host checks the latest
/// heartbeat to determine if the service is still alive.
/// </summary>
public class HeartbeatLifecycleManager : IServiceLifecycleManager
{
    /// <summary>
    /// Queried on every GetStatusAsync call and never cached here, so each status reflects the
    /// latest heartbeat at call time.
    /// </summary>
    private readonly IHostHeartbeatSource _heartbeatSource;
    private readonly ServiceLifecycleSettings _settings;
    private readonly ILogger<HeartbeatLifecycleManager> _logger;

    public HeartbeatLifecycleManager(
        IHostHeartbeatSource heartbeatSource,
        ServiceLifecycleSettings settings,
        ILogger<HeartbeatLifecycleManager> logger)
    {
        _heartbeatSource = heartbeatSource;
        _settings = settings;
        _logger = logger;
    }

    public async Task<ErrorOr<ServiceStatus>> GetStatusAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            var heartbeat = await _heartbeatSource.GetLatestAsync(cancellationToken);

            // A missing heartbeat is reported as a Stopped status, not as an error.
            if (heartbeat is null)
            {
                return new ServiceStatus
                {
                    State = ServiceState.Stopped,
                    Mode = ServiceLifecycleMode.Heartbeat,
                    CanStart = false,
                    CanStop = false,
                    CanRestart = false,
                    Details = "No heartbeat received. Start the JobHost using Start-Dev.ps1 or deploy as a Windows Service."
                };
            }

            // Compares UTC now with the heartbeat's DateTimeOffset. A timestamp in the future
            // gives a negative value, so it counts as fresh.
            var secondsSinceHeartbeat = (DateTimeOffset.UtcNow - heartbeat.Timestamp).TotalSeconds;
            // The comparison is strictly greater than: with a 30s threshold, a heartbeat 30s old
            // is still Running and one 31s old is Stopped.
            var isStale = secondsSinceHeartbeat > _settings.HeartbeatStaleThresholdSeconds;

            if (isStale)
            {
                return new ServiceStatus
                {
                    State = ServiceState.Stopped,
                    Mode = ServiceLifecycleMode.Heartbeat,
                    CanStart = false,
                    CanStop = false,
                    CanRestart = false,
                    Details = $"Last heartbeat was {secondsSinceHeartbeat:F0}s ago (stale threshold: {_settings.HeartbeatStaleThresholdSeconds}s). Service appears stopped."
                };
            }

            return new ServiceStatus
            {
                State = ServiceState.Running,
                Mode = ServiceLifecycleMode.Heartbeat,
                CanStart = false,
                CanStop = false,
                CanRestart = false,
                Details = $"Externally managed (detected via heartbeat, last seen {secondsSinceHeartbeat:F0}s ago)"
            };
        }
        catch (Exception ex)
        {
            // Any exception, including cancellation of the token, is logged and returned as a
            // Failure error coded StatusError instead of propagating.
            _logger.LogError(ex, "Error reading heartbeat for lifecycle status.");
            return Error.Failure(
                "StatusError",
                $"Failed to read heartbeat: {ex.Message}");
        }
    }

    public Task<ErrorOr<Success>> StartAsync(CancellationToken cancellationToken = default)
    {
        _logger.LogWarning("Start operation not supported in Heartbeat mode. Service is externally managed.");
        // Validation rather than Failure marks this as a request this mode does not support.
        return Task.FromResult<ErrorOr<Success>>(Error.Validation(
            "ExternallyManaged",
            "Service is externally managed. Start it using Start-Dev.ps1 or deploy as a Windows Service."));
    }

    public Task<ErrorOr<Success>> StopAsync(
        bool graceful = true,
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default)
    {
        _logger.LogWarning("Stop operation not supported in Heartbeat mode. Service is externally managed.");
        // Graceful, timeout and the token are ignored, and the task completes synchronously with
        // the same ExternallyManaged code as Start.
        return Task.FromResult<ErrorOr<Success>>(Error.Validation(
            "ExternallyManaged",
            "Service is externally managed. Stop it using the terminal or task manager."));
    }

    public Task<ErrorOr<Success>> RestartAsync(
        bool graceful = true,
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default)
    {
        _logger.LogWarning("Restart operation not supported in Heartbeat mode. Service is externally managed.");
        return Task.FromResult<ErrorOr<Success>>(Error.Validation(
            "ExternallyManaged",
            "Service is externally managed. Restart it using Start-Dev.ps1 or your deployment tool."));
    }
}
