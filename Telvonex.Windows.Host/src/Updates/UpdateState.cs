/*
 * Holds the latest update-check snapshot for readers on any thread. Set swaps in a whole new
 * record, and the volatile field makes the new reference visible to later reads.
 */
namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// Latest manifest-check result for the Host.
/// </summary>
public interface IUpdateState
{
    UpdateSnapshot Current { get; }

    void Set(UpdateSnapshot snapshot);
}

public sealed record UpdateSnapshot(
    string Status,
    string AvailableVersion,
    DateTimeOffset CheckedAt,
    DateTimeOffset? LastAttemptAt = null,
    string? LastFailure = null);

public sealed class UpdateState : IUpdateState
{
    /// <summary>
    /// Null until the first Set call.
    /// </summary>
    private volatile UpdateSnapshot _current;

    public UpdateSnapshot Current => _current;

    public void Set(UpdateSnapshot snapshot) => _current = snapshot;
}
