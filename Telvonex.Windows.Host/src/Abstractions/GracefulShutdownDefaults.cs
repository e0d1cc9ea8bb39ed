namespace Telvonex.Windows.Host.Abstractions;

/// <summary>
/// Default values for graceful shutdown across Telvonex.Windows.Host services.
/// </summary>
public static class GracefulShutdownDefaults
{
    /// <summary>
    /// Default drain timeout in seconds for Hangfire background job servers.
    /// </summary>
    public const int DrainTimeoutSeconds = 15;

    /// <summary>
    /// Default drain timeout for Hangfire background job servers (15 seconds).
    /// </summary>
    public static readonly TimeSpan DrainTimeout = TimeSpan.FromSeconds(DrainTimeoutSeconds);
}
