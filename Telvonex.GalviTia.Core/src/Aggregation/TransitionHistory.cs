using Telvonex.GalviTia.Core.Abstractions;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Telvonex.GalviTia.Core.Aggregation;

/// <summary>
/// Accumulates <see cref="DependencyTransition"/> records per dependency, keeping at most the
/// configured number of recent entries for each. Not synchronised internally — the caller is
/// responsible for synchronising access.
/// </summary>
public sealed class TransitionHistory
{
    /// <summary>
    /// Keys compare case-insensitively, so "Db" and "db" share one queue and one history.
    /// </summary>
    private readonly Dictionary<string, Queue<DependencyTransition>> _entries =
        new(StringComparer.OrdinalIgnoreCase);

    private readonly int _capacity;

    public TransitionHistory(int capacity = 50) => _capacity = capacity;

    public void Add(DependencyTransition transition)
    {
        if (!_entries.TryGetValue(transition.Name, out var queue))
        {
            queue = [];
            _entries[transition.Name] = queue;
        }

        // Oldest entries are dropped first, so each queue keeps only the latest _capacity
        // transitions in arrival order.
        queue.Enqueue(transition);
        while (queue.Count > _capacity) queue.Dequeue();
    }

    /// <summary>
    /// Copies each queue into an array, so later Add calls don't change a snapshot already handed
    /// out.
    /// </summary>
    public IReadOnlyDictionary<string, IReadOnlyList<DependencyTransition>> Snapshot() =>
        _entries.ToDictionary(
            kvp => kvp.Key,
            kvp => (IReadOnlyList<DependencyTransition>)kvp.Value.ToArray(),
            StringComparer.OrdinalIgnoreCase);
}
