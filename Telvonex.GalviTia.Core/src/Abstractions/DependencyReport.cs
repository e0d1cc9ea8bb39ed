using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Telvonex.GalviTia.Core.Abstractions;

/// <summary>
/// The immediate observation returned by an <see cref="IFaultProbe"/>. Must be an observation
/// only — identity (Name) and policy (Kind) belong to the registration, not the report.
/// </summary>
public sealed record DependencyReport
{
    /// <summary>
    /// Required invariants, checked on construction:
    /// <list type="bullet">
    ///   <item><c>Status = Healthy</c> implies <see cref="Summary"/> may be null.</item>
    ///   <item><c>Status != Healthy</c> implies <see cref="Summary"/> is non-empty.</item>
    ///   <item><c>Status != Healthy</c> implies <see cref="FailureReason"/> is non-empty.</item>
    /// </list>
    /// </summary>
    public DependencyReport(
        HealthStatus status,
        string? summary,
        string? failureReason,
        IReadOnlyDictionary<string, object?>? data,
        IReadOnlyList<IFixAction>? fixActions)
    {
        // Whitespace-only text counts as missing, so a non-healthy report needs real text in both
        // Summary and FailureReason.
        if (status != HealthStatus.Healthy)
        {
            if (string.IsNullOrWhiteSpace(summary))
                throw new ArgumentException("Non-healthy report must have Summary", nameof(summary));
            if (string.IsNullOrWhiteSpace(failureReason))
                throw new ArgumentException("Non-healthy report must have FailureReason", nameof(failureReason));
        }

        Status = status;
        Summary = summary;
        FailureReason = failureReason;
        // Null data and fix actions become empty collections, so consumers never need null checks
        // on these.
        Data = data ?? new Dictionary<string, object?>();
        FixActions = fixActions ?? [];
    }

    public HealthStatus Status { get; init; }
    public string? Summary { get; init; }
    public string? FailureReason { get; init; }
    public IReadOnlyDictionary<string, object?> Data { get; init; }
    public IReadOnlyList<IFixAction> FixActions { get; init; }

    public const string SummaryDataKey = "galvitia.summary";
    public const string FailureReasonDataKey = "galvitia.failure_reason";
    public const string FixActionsDataKey = "galvitia.fix_actions";
    public const string KindDataKey = "galvitia.kind";
    public const string DependencyNameDataKey = "galvitia.dependency_name";

    /// <summary>
    /// A healthy report always has a null FailureReason, so no failure-reason entry is written for
    /// it.
    /// </summary>
    public static DependencyReport Healthy(string summary, IReadOnlyDictionary<string, object?>? data = null,
        IReadOnlyList<IFixAction>? fixActions = null)
        => new(HealthStatus.Healthy, summary, null, data ?? new Dictionary<string, object?>(), fixActions ?? []);

    public static DependencyReport Degraded(string summary, string failureReason, IReadOnlyDictionary<string, object?>? data = null,
        IReadOnlyList<IFixAction>? fixActions = null)
        => new(HealthStatus.Degraded, summary, failureReason, data ?? new Dictionary<string, object?>(), fixActions ?? []);

    public static DependencyReport Unhealthy(string summary, string failureReason, IReadOnlyDictionary<string, object?>? data = null,
        IReadOnlyList<IFixAction>? fixActions = null)
        => new(HealthStatus.Unhealthy, summary, failureReason, data ?? new Dictionary<string, object?>(), fixActions ?? []);

    public HealthCheckResult ToHealthCheckResult(string dependencyName, DependencyKind kind)
    {
        // Probe data is copied first and the reserved galvitia keys are written after it. A probe
        // entry with a reserved name in any casing is overwritten.
        var combinedData = new Dictionary<string, object?>(Data, StringComparer.OrdinalIgnoreCase)
        {
            [SummaryDataKey] = Summary,
            [KindDataKey] = kind.ToString(),
            [DependencyNameDataKey] = dependencyName,
            [FixActionsDataKey] = FixActions.Select(action => new FixAction(action.Label, action.Kind, action.Target)).ToArray()
        };

        // The failure-reason key is added only when there is text, so healthy results don't carry
        // it at all.
        if (!string.IsNullOrWhiteSpace(FailureReason))
            combinedData[FailureReasonDataKey] = FailureReason;

        // Summary also becomes the result description. No exception is attached; failure details
        // travel only in the data dictionary.
        return new HealthCheckResult(
            Status,
            Summary,
            exception: null,
            data: combinedData);
    }
}
