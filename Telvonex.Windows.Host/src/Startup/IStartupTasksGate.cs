using Microsoft.Extensions.Hosting;

namespace Telvonex.Windows.Host.Startup;

/// <summary>
/// Gate that ensures startup tasks complete before the rest of the host's work begins.
/// </summary>
public interface IStartupTasksGate
{
    /// <summary>
    /// Waits for the gate to be signaled complete or failed.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task that completes once the gate is opened.</returns>
    Task WaitAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Signals that all startup tasks have completed successfully.
    /// </summary>
    void SignalComplete();

    /// <summary>
    /// Signals that startup tasks have failed with the specified exception.
    /// </summary>
    /// <param name="exception">Exception that caused the failure.</param>
    void SignalFailed(Exception exception);
}
