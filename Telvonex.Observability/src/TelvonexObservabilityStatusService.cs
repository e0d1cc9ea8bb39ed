using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Telvonex.Observability;

/// <summary>
/// Logs the resolved export status once at startup and, while exporting,
/// reports the exporter's own failures to the same log.
/// </summary>
internal sealed class TelvonexObservabilityStatusService(
    TelvonexObservabilityOptions options,
    ILogger<TelvonexObservabilityStatusService> logger) : IHostedService, IDisposable
{
    TelvonexExportFailureListener? _listener;

    public Task StartAsync(CancellationToken cancellationToken)
    {
        // Logged before exporting starts, so the status line appears even when the listener is
        // never created.
        logger.LogInformation("{ObservabilityStatus}", options.ExportStatus);

        // The listener exists only while exporting; otherwise the exporter has nothing to fail at.
        if (options.Exporting)
        {
            // Merge the exporter's own failure lines into the same log.
            _listener = new TelvonexExportFailureListener(
                message => logger.LogWarning("{ObservabilityExportFailure}", message));
        }

        return Task.CompletedTask;
    }

    public Task StopAsync(CancellationToken cancellationToken)
    {
        // Disposing on stop unsubscribes before shutdown, so late exporter failures during
        // teardown are not logged through a disposed logger.
        Dispose();
        return Task.CompletedTask;
    }

    /// <summary>Unsubscribes from the exporter's event stream. Safe to call twice.</summary>
    public void Dispose()
    {
        _listener?.Dispose();
        // Cleared so a second Dispose, from StopAsync and then the container, does nothing.
        _listener = null;
    }
}
