namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// Shared <see cref="UpdateSnapshot"/> store.
/// </summary>
public interface IUpdateState
{
    /// <summary>
    /// The current snapshot.
    /// </summary>
    UpdateSnapshot Current { get; }

    /// <summary>
    /// Replaces the whole snapshot; readers of Current see either the old or the new one.
    /// </summary>
    void Set(UpdateSnapshot snapshot);
}
