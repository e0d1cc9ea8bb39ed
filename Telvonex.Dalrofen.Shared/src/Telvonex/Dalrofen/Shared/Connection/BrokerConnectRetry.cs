/*
 * Opens a connection through a caller-supplied delegate and retries it only when the failure is a
 * DbException whose message signals that the SQL broker has no free server. Waits grow
 * exponentially with random jitter. It gives up and rethrows the last error after MaxAttempts
 * tries, or when the next wait would push the total past MaxTotalWait. Every other exception
 * passes straight through on the first attempt.
 */
using System.Data.Common;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Shared.Connection;

internal static class BrokerConnectRetry
{
    internal const int MaxAttempts = 6;

    internal static readonly TimeSpan BaseDelay = TimeSpan.FromMilliseconds(500);

    internal static readonly TimeSpan MaxDelay = TimeSpan.FromSeconds(8);

    internal static readonly TimeSpan MaxTotalWait = TimeSpan.FromSeconds(20);

    private static readonly string[] CapacityMessages =
    [
        "Broker rejects connection",
        "No SQL servers are available",
        "(8839)"
    ];

    internal static bool IsBrokerAtCapacity(Exception ex)
    {
        // Only DbException counts, and the text test is a case-insensitive substring match against
        // any of the listed fragments.
        return ex is DbException && IsBrokerAtCapacityMessage(ex.Message);
    }

    internal static bool IsBrokerAtCapacityMessage(string message)
    {
        return !string.IsNullOrEmpty(message) &&
               CapacityMessages.Any(m => message.Contains(m, StringComparison.OrdinalIgnoreCase));
    }

    internal static TimeSpan DelayFor(int attempt, double jitter)
    {
        // The exponent is clamped to 0–16, so attempt 0 or a large attempt number cannot yield a
        // negative or huge power.
        var exponent = Math.Clamp(attempt - 1, 0, 16);
        var cappedMs = Math.Min(MaxDelay.TotalMilliseconds, BaseDelay.TotalMilliseconds * Math.Pow(2, exponent));
        var factor = Math.Clamp(jitter, 0.0, 1.0);

        // The result lies between half and all of the capped delay. Attempt 1 with jitter 0.5
        // gives 250 + 250 × 0.5 = 375ms. Attempt 5 reaches 500 × 16 = 8000ms, the cap, so its wait
        // is 4–8s.
        return TimeSpan.FromMilliseconds(cappedMs / 2 + (cappedMs / 2) * factor);
    }

    internal static async Task<T> OpenAsync<T>(
        Func<Task<T>> open,
        string databaseContext,
        Microsoft.Extensions.Logging.ILogger logger,
        Func<TimeSpan, Task>? delay = null,
        Func<double>? jitter = null)
    {
        // By default it uses a real Task.Delay and Random.Shared for jitter.
        delay ??= d => Task.Delay(d);
        jitter ??= Random.Shared.NextDouble;

        var waited = TimeSpan.Zero;

        for (var attempt = 1; ; attempt++)
        {
            try
            {
                return await open().ConfigureAwait(false);
            }
            catch (Exception ex) when (IsBrokerAtCapacity(ex))
            {
                var wait = DelayFor(attempt, jitter());
                // The wait is computed before deciding, so the run stops without sleeping when
                // that sleep would exceed the total budget. The last error is rethrown with its
                // original stack.
                if (attempt >= MaxAttempts || waited + wait > MaxTotalWait)
                {
                    logger.LogError(
                        "SQL broker for '{DatabaseContext}' still has no free server after {Attempts} attempts " +
                        "over {WaitedSeconds:0.0}s; giving up. Raise the broker's SQL servers (-Mpb) or lower " +
                        "Promun:MaxBrokerSessionsPerDatabase.",
                        databaseContext, attempt, waited.TotalSeconds);
                    throw;
                }

                logger.LogWarning(
                    "SQL broker for '{DatabaseContext}' has no free server (attempt {Attempt}/{MaxAttempts}); " +
                    "retrying in {DelayMs:0}ms",
                    databaseContext, attempt, MaxAttempts, wait.TotalMilliseconds);

                await delay(wait).ConfigureAwait(false);
                // The time already waited accumulates only from delays actually taken; time spent
                // inside open() is not counted.
                waited += wait;
            }
        }
    }
}
