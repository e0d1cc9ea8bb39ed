using ErrorOr;

namespace Telvonex.Windows.Host.Abstractions;

/// <summary>
/// Cross-platform abstraction for managing the background job host's lifecycle
/// (start, stop, restart, get status) regardless of how the host
/// runs it — a Windows service, an in-process background service, or a plain process.
/// </summary>
public interface IServiceLifecycleManager
{
    /// <summary>
    /// Gets the current status of the job host.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result with service status or an <see cref="Error"/>.</returns>
    Task<ErrorOr<ServiceStatus>> GetStatusAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Starts the job host.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result indicating success or an <see cref="Error"/>.</returns>
    Task<ErrorOr<Success>> StartAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Stops the job host. When <paramref name="graceful"/> is <c>true</c>, the limit
    /// for workers to complete their current work is determined by the implementation
    /// (the SCM stop window, the drain window for an embedded host, or a grace period
    /// before kill for a standalone process).
    /// </summary>
    /// <param name="graceful">Allow jobs to complete before stopping.</param>
    /// <param name="timeout">Maximum time to wait for a graceful stop.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result indicating success or an <see cref="Error"/>.</returns>
    Task<ErrorOr<Success>> StopAsync(
        bool graceful = true,
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Restarts the job host (graceful stop followed by start).
    /// </summary>
    /// <param name="graceful">Allow jobs to complete before restarting.</param>
    /// <param name="timeout">Maximum time to wait for a graceful stop.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result indicating success or an <see cref="Error"/>.</returns>
    Task<ErrorOr<Success>> RestartAsync(
        bool graceful = true,
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default);
}

/// <summary>
/// Current status of a job host.
/// </summary>
public class ServiceStatus
{
    /// <summary>
    /// Raw lifecycle state.
    /// </summary>
    public ServiceState State { get; set; }

    /// <summary>
    /// Operating system process ID when the worker is running; <c>null</c> if not started or stopped.
    /// </summary>
    public int? ProcessId { get; set; }

    /// <summary>
    /// Time since the worker process (or Windows service) started; <c>null</c> when <see cref="State"/> is not <see cref="Abstractions.ServiceState.Running"/>.
    /// </summary>
    public TimeSpan? Uptime { get; set; }

    /// <summary>
    /// Human-readable detail for UI (service description, no Hangfire jobs, etc.).
    /// </summary>
    public string? Details { get; set; }

    /// <summary>
    /// Whether <see cref="IServiceLifecycleManager.StartAsync"/> is expected to succeed from the current state.
    /// </summary>
    public bool CanStart { get; set; }

    /// <summary>
    /// Whether <see cref="IServiceLifecycleManager.StopAsync"/> is expected to have an effect (including no-op success when already stopped for some modes).
    /// </summary>
    public bool CanStop { get; set; }

    /// <summary>
    /// Whether <see cref="IServiceLifecycleManager.RestartAsync"/> is expected to succeed from the current state.
    /// </summary>
    public bool CanRestart { get; set; }

    /// <summary>
    /// How the job host is managed (Windows service, separate process, in-process, heartbeat-only).
    /// </summary>
    public ServiceLifecycleMode Mode { get; set; }
}

/// <summary>
/// State of a job host.
/// </summary>
public enum ServiceState
{
    /// <summary>
    /// State cannot be determined.
    /// </summary>
    Unknown,

    /// <summary>
    /// The host is stopped.
    /// </summary>
    Stopped,

    /// <summary>
    /// The host is transitioning to running (e.g. SCM <c>StartPending</c>, process spawn in progress).
    /// </summary>
    Starting,

    /// <summary>
    /// The host is running.
    /// </summary>
    Running,

    /// <summary>
    /// The host is transitioning to stopped (e.g. SCM <c>StopPending</c>).
    /// </summary>
    Stopping,

    /// <summary>
    /// The host is stopping and will be started again (restart in progress).
    /// </summary>
    Restarting,

    /// <summary>
    /// The host is paused.
    /// </summary>
    Paused,

    /// <summary>
    /// The host reported an error state.
    /// </summary>
    Error
}

/// <summary>
/// How the job host is managed.
/// </summary>
public enum ServiceLifecycleMode
{
    /// <summary>
    /// Mode has not been determined yet.
    /// </summary>
    Unknown,

    /// <summary>
    /// A Windows service (SCM) runs the job host.
    /// </summary>
    WindowsService,

    /// <summary>
    /// The job host runs as a separate, managed process.
    /// </summary>
    Process,

    /// <summary>
    /// The job host runs inside the current process.
    /// </summary>
    SameProcess,

    /// <summary>
    /// No lifecycle control is possible; only a heartbeat is observed.
    /// </summary>
    Heartbeat
}
