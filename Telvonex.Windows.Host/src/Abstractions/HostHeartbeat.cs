namespace Telvonex.Windows.Host.Abstractions;

/// <summary>
/// Latest heartbeat reported by a job host.
/// </summary>
/// <param name="Timestamp">When the heartbeat was written.</param>
/// <param name="IsProcessing">Whether the host was processing jobs at that time.</param>
/// <param name="MachineName">Machine the host runs on.</param>
/// <param name="Version">Version of the host.</param>
public sealed record HostHeartbeat(
    DateTimeOffset Timestamp,
    bool IsProcessing = false,
    string? MachineName = null,
    string? Version = null);
