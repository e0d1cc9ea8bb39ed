namespace Telvonex.Windows.Host.Abstractions;

/// <summary>
/// Provides the latest heartbeat of the job host.
/// </summary>
public interface IHostHeartbeatSource
{
    /// <summary>
    /// Gets the latest heartbeat.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    Task<HostHeartbeat> GetLatestAsync(CancellationToken cancellationToken = default);
}
