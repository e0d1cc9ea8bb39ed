namespace Telvonex.Windows.Host.Abstractions;

/// <summary>
/// Waits for running background jobs before the host shuts down.
/// </summary>
public interface IGracefulShutdownService
{
    /// <summary>
    /// Waits until no jobs are running or the timeout elapses.
    /// </summary>
    /// <param name="timeout">Maximum time to wait.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns><c>true</c> when all jobs completed in time.</returns>
    Task<bool> WaitForJobsAsync(TimeSpan timeout, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the number of currently running jobs.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    Task<int> GetRunningJobsCountAsync(CancellationToken cancellationToken = default);
}
