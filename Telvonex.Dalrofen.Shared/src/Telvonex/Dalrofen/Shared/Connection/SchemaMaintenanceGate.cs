using System.Collections.Concurrent;
using System.Data.Odbc;

namespace Telvonex.Dalrofen.Shared.Connection;

/// <summary>
/// While a schema-maintenance worker is rewriting a mapped database, holds new work at the
/// connection-open boundary for its duration instead of letting it run into open errors.
/// </summary>
/// <remarks>
/// A reliability gate, not an availability SLA: per-database, bounded by <see cref="MaxWait" />
/// (a wedged maintenance worker may degrade that one database instead of hanging every request).
/// </remarks>
public static class SchemaMaintenanceGate
{
    private static readonly ConcurrentDictionary<string, TaskCompletionSource> Held =
        new(StringComparer.OrdinalIgnoreCase);

    /// <summary>Upper bound a new connection open waits out a maintenance window.</summary>
    public static TimeSpan MaxWait { get; set; } = TimeSpan.FromMinutes(3);

    /// <summary>Whether the database is currently under a schema-maintenance window.</summary>
    public static bool IsHeld(string databaseName)
    {
        return Held.ContainsKey(databaseName);
    }

    /// <summary>
    /// Opens a maintenance window. New connection opens for the database block (bounded) until the
    /// returned handle is disposed — dispose is the only exit path. Refuses while already held
    /// (two workers on one database is an operator error).
    /// </summary>
    public static IDisposable Hold(string databaseName)
    {
        // Continuations run asynchronously so that completing the source in Dispose does not run
        // every parked opener inline on the disposing thread.
        var tcs = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        // TryAdd is the only check, so two concurrent Hold calls on one name cannot both succeed;
        // names differing only in case count as the same database.
        if (!Held.TryAdd(databaseName, tcs))
        {
            throw new InvalidOperationException($"'{databaseName}' is already under schema maintenance.");
        }

        // Recycle every pooled server connection now: the maintenance worker is about to change that
        // database's definition, and a connection pooled before the window could otherwise serve
        // pre-change metadata afterwards. (Coarse — it recycles other databases' pools too.)
        OdbcConnection.ReleaseObjectPool();

        return new Release(databaseName, tcs);
    }

    /// <summary>
    /// The connection-open boundary: returns at once when nothing is held; otherwise parks on the
    /// current window until it closes, bounded by <see cref="MaxWait" />.
    /// </summary>
    /// <exception cref="TimeoutException">The window outlasted <see cref="MaxWait" />.</exception>
    public static async Task WaitAsync(string databaseName, CancellationToken ct = default)
    {
        // A window opened after this lookup is not waited for; this open proceeds unblocked.
        if (!Held.TryGetValue(databaseName, out var tcs))
        {
            return;
        }

        using var cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
        // MaxWait is read per call, so a change affects only waits that start after it.
        cts.CancelAfter(MaxWait);
        try
        {
            await tcs.Task.WaitAsync(cts.Token);
        }
        catch (OperationCanceledException) when (!ct.IsCancellationRequested)
        {
            throw new TimeoutException(
                $"'{databaseName}' has been under schema maintenance for more than {MaxWait.TotalSeconds:N0}s.");
        }
    }

    private sealed class Release : IDisposable
    {
        private readonly string _database;
        private readonly TaskCompletionSource _tcs;

        public Release(string db, TaskCompletionSource tcs)
        {
            _database = db;
            _tcs = tcs;
        }

        public void Dispose()
        {
            // Only the first Dispose finds the entry, so a repeated Dispose never completes the
            // source twice or removes a later window opened under the same name.
            if (Held.TryRemove(_database, out _))
            {
                _tcs.TrySetResult();
            }
        }
    }
}
