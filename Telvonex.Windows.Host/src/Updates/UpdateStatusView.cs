namespace Telvonex.Windows.Host.Updates;

/// <param name="RunningVersion">Version this process reports as running.</param>
/// <param name="Channel">The channel this host follows.</param>
/// <param name="Status">The update status name, e.g. <c>UpdateAvailable</c>.</param>
/// <param name="AvailableVersion">Set when (and only when) a change should be available.</param>
/// <param name="AutoApply">Whether approved changes install themselves or wait for the operator.</param>
/// <param name="PendingVersion">The version staged on disk and waiting to install, if any. Waiting
/// is neither an error nor cosmetic: it is how an auto-applying host keeps off a cashier's LAN
/// until its daily window, so an operator must be able to see it.</param>
/// <param name="HoldReason">Why a staged change is deferred right now, or null when it is being
/// offered to the operator only because auto-apply is off.</param>
public sealed record UpdateStatusView(
    string RunningVersion,
    string Channel,
    string Status,
    string? AvailableVersion,
    DateTimeOffset? CheckedAt,
    DateTimeOffset? LastAttemptAt,
    string? LastFailure,
    bool AutoApply,
    string? PendingVersion,
    DateTimeOffset? PendingStagedAt,
    string? HoldReason
)
{
    /// <summary>True when the tray should offer an action button at all.</summary>
    public bool IsActionable => Status is "UpdateAvailable" or "UpdateRequired" or "RollbackRequired";

    /// <summary>True when a version is staged and waiting to install.</summary>
    public bool IsStaged => PendingVersion is not null;
}
