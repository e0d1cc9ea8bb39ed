using System;
using System.Collections.Generic;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Telvonex.GalviTia.Core.Aggregation;

/// <summary>
/// The result of one full dependency status check. Immutable.
/// </summary>
public sealed record DependencyStatusSnapshot(
    HealthStatus OverallStatus,
    DateTimeOffset CheckedAt,
    IReadOnlyList<DependencyStatus> Dependencies,
    IReadOnlyDictionary<string, IReadOnlyList<DependencyTransition>> TransitionHistory)
{
    /// <summary>
    /// Created once when the type is first used, so CheckedAt is that moment, not the time of any
    /// real check. With no dependencies the state is Healthy and IsReady is true. The history map
    /// ignores key case, so names that differ only by case share one entry.
    /// </summary>
    public static DependencyStatusSnapshot Empty { get; } = new(
        OverallStatus: HealthStatus.Healthy,
        CheckedAt: DateTimeOffset.UtcNow,
        Dependencies: Array.Empty<DependencyStatus>(),
        TransitionHistory: new Dictionary<string, IReadOnlyList<DependencyTransition>>(StringComparer.OrdinalIgnoreCase));

    /// <summary>True if no <see cref="DependencyKind.Required"/> dependency is Unhealthy.</summary>
    public bool IsReady =>
        System.Linq.Enumerable.All(Dependencies, d => d.Kind != DependencyKind.Required || d.Status != HealthStatus.Unhealthy);

    /// <summary>Required deps whose <see cref="DependencyStatus.Status"/> is Unhealthy. Empty when <see cref="IsReady"/> is true.</summary>
    public IReadOnlyList<DependencyStatus> BlockingDependencies =>
        System.Linq.Enumerable.ToArray(
            System.Linq.Enumerable.Where(Dependencies, d => d.Kind == DependencyKind.Required && d.Status == HealthStatus.Unhealthy));
}
