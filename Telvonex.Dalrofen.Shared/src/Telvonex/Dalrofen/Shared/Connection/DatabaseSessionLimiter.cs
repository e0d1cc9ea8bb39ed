/*
 * Caps how many sessions each database context may hold at once, with one SemaphoreSlim per
 * context name (compared case-insensitively), and hands out leases that release a slot when
 * disposed. A logical call chain that already holds a slot for a database reuses it: the
 * AsyncLocal flow records the chain's leases, and a later AcquireAsync on the same chain adds a
 * reference to the held root lease instead of waiting again. The slot returns to the semaphore
 * only when the root and every nested lease sharing it are disposed, in any order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.Dalrofen.Contracts.Configuration;

namespace Telvonex.Dalrofen.Shared.Connection;

public sealed class DatabaseSessionLimiter : IDisposable
{
    public static readonly TimeSpan DefaultWaitTimeout = TimeSpan.FromMinutes(2);

    private static readonly ImmutableDictionary<string, ImmutableList<Lease>> NoLeases =
        ImmutableDictionary.Create<string, ImmutableList<Lease>>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Gates are created lazily, one per context name, each starting with MaxSessionsPerDatabase
    /// free slots.
    /// </summary>
    private readonly ConcurrentDictionary<string, SemaphoreSlim> _gates = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Maps each context name to the leases taken on the current async call chain. The dictionaries
    /// are immutable, so a child flow's changes never alter what a parent flow sees.
    /// </summary>
    private readonly AsyncLocal<ImmutableDictionary<string, ImmutableList<Lease>>?> _flow = new();

    private readonly TimeSpan _waitTimeout;
    private bool _disposed;

    public DatabaseSessionLimiter(PromunConfiguration configuration)
        : this((configuration ?? throw new ArgumentNullException(nameof(configuration)))
            .MaxBrokerSessionsPerDatabase,
            DefaultWaitTimeout)
    {
    }

    public DatabaseSessionLimiter(int maxSessionsPerDatabase, TimeSpan waitTimeout)
    {
        if (maxSessionsPerDatabase < 1)
        {
            throw new ArgumentOutOfRangeException(nameof(maxSessionsPerDatabase),
                maxSessionsPerDatabase, "MaxBrokerSessionsPerDatabase must be at least 1.");
        }

        if (waitTimeout <= TimeSpan.Zero)
        {
            throw new ArgumentOutOfRangeException(nameof(waitTimeout),
                waitTimeout, "The wait must be positive.");
        }

        MaxSessionsPerDatabase = maxSessionsPerDatabase;
        _waitTimeout = waitTimeout;
    }

    public int MaxSessionsPerDatabase { get; }

    public Task<IDisposable> AcquireAsync(string databaseContext, CancellationToken cancellationToken = default)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        // A root whose slot is already granted and not fully released can be shared. A root still
        // waiting, failed or released has a zero count, so TryAddRef refuses it.
        var flow = _flow.Value ?? NoLeases;
        var ours = flow.TryGetValue(databaseContext, out var chain) ? chain : ImmutableList<Lease>.Empty;

        Lease? sharedRoot = null;
        foreach (var holder in ours)
        {
            if (holder.Root.TryAddRef())
            {
                sharedRoot = holder.Root;
                break;
            }
        }

        var gate = Gate(databaseContext);
        var lease = sharedRoot is null ? Lease.NewRoot(gate) : Lease.NewNested(sharedRoot);

        // AcquireAsync is not async, so this assignment lands in the caller's execution context,
        // where later acquisitions by the caller and by code it calls will see the lease. Spent
        // leases are dropped here so the list does not grow.
        _flow.Value = flow.SetItem(databaseContext,
            ours.RemoveAll(l => l.IsSpent).Add(lease));

        if (sharedRoot is not null)
        {
            // A shared slot needs no waiting, so the nested lease is returned already completed.
            return Task.FromResult<IDisposable>(lease);
        }

        return WaitForSlotAsync(lease, gate, databaseContext, cancellationToken);
    }

    private async Task<IDisposable> WaitForSlotAsync(
        Lease lease,
        SemaphoreSlim gate,
        string databaseContext,
        CancellationToken cancellationToken)
    {
        var acquired = false;

        try
        {
            acquired = await gate.WaitAsync(_waitTimeout, cancellationToken).ConfigureAwait(false);
        }
        catch
        {
            // A cancelled or faulted wait marks the root failed, so it counts as spent and is
            // never shared, and disposing it releases nothing.
            lease.MarkFailed();
            throw;
        }

        if (!acquired)
        {
            lease.MarkFailed();
            // After _waitTimeout (two minutes via the configuration constructor) without a free
            // slot, the caller gets a TimeoutException, and the lease is marked failed as on
            // cancellation.
            throw new TimeoutException(
                $"No '{databaseContext}' database session came free within " +
                $"{_waitTimeout.TotalSeconds:0}s; {MaxSessionsPerDatabase} other call chains already hold one " +
                "(Promun:MaxBrokerSessionsPerDatabase).");
        }

        // Only now does the reference count become 1, which allows nested acquisitions to share
        // this root.
        lease.MarkAcquired();
        return lease;
    }

    public int InUse(string databaseContext)
    {
        var gate = Gate(databaseContext);

        // Counts taken slots; an unknown context gets a new gate first and so reports 0.
        return MaxSessionsPerDatabase - gate.CurrentCount;
    }

    private SemaphoreSlim Gate(string databaseContext)
    {
        return _gates.GetOrAdd(databaseContext,
            _ => new SemaphoreSlim(MaxSessionsPerDatabase, MaxSessionsPerDatabase));
    }

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;
        // After disposal AcquireAsync throws ObjectDisposedException.
        foreach (var gate in _gates.Values)
        {
            gate.Dispose();
        }
    }

    /// <summary>
    /// A root lease owns the gate, and a nested lease only points at its root. Every dispose, root
    /// or nested, drops exactly one reference on the root, guarded so that repeated Dispose calls
    /// count once. Example: root acquired (refs 1), nested acquire (refs 2), root disposed (refs 1,
    /// slot still held), nested disposed (refs 0, gate released).
    /// </summary>
    private sealed class Lease : IDisposable
    {
        private readonly SemaphoreSlim? _gate;
        private readonly object _sync = new();

        private Lease(SemaphoreSlim? gate, Lease? root)
        {
            _gate = gate;
            Root = root ?? this;
        }

        public static Lease NewRoot(SemaphoreSlim gate) => new(gate, null);

        public static Lease NewNested(Lease root) => new(null, root);

        public Lease Root { get; }
        private bool IsRoot => ReferenceEquals(Root, this);

        private int _refs;
        private bool _failed;
        private int _disposed;

        /// <summary>
        /// A disposed lease is spent, and so is a root whose wait failed. A nested lease is never
        /// spent through failure.
        /// </summary>
        public bool IsSpent => Volatile.Read(ref _disposed) != 0 || (IsRoot && Volatile.Read(ref _failed));

        public void MarkAcquired()
        {
            lock (_sync)
            {
                _refs = 1;
            }
        }

        public void MarkFailed()
        {
            Volatile.Write(ref _failed, true);
        }

        public bool TryAddRef()
        {
            lock (_sync)
            {
                if (_refs <= 0)
                {
                    return false;
                }

                _refs++;
                return true;
            }
        }

        private void ReleaseRef()
        {
            lock (_sync)
            {
                // A root that never acquired its slot has nothing to give back.
                if (_refs <= 0)
                {
                    return;
                }

                if (--_refs == 0)
                {
                    // ReleaseRef is only ever called on a root, which always has a gate, so the
                    // null-forgiving operator holds.
                    _gate!.Release();
                }
            }
        }

        public void Dispose()
        {
            if (Interlocked.Exchange(ref _disposed, 1) != 0)
            {
                return;
            }

            Root.ReleaseRef();
        }
    }
}
