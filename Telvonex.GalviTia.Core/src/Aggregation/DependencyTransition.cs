using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Telvonex.GalviTia.Core.Aggregation;

/// <param name="Name">The registered dependency name.</param>
/// <param name="FromStatus">Previous status.</param>
/// <param name="ToStatus">New status.</param>
/// <param name="Summary">Human-readable summary of the new status.</param>
/// <param name="FailureReason">Detailed reason, null when healthy.</param>
/// <param name="OccurredAt">When the transition was detected.</param>
public sealed record DependencyTransition(
    string         Name,
    HealthStatus   FromStatus,
    HealthStatus   ToStatus,
    string?        Summary,
    string?        FailureReason,
    DateTimeOffset OccurredAt);
