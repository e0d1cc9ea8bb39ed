namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// A named contributor that can hold back an update.
/// </summary>
public interface IUpdateHoldContributor
{
    /// <summary>
    /// Name of the contributor.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Evaluates whether this contributor currently holds the update.
    /// </summary>
    Task<UpdateHoldDecision> EvaluateAsync(CancellationToken cancellationToken = default);
}
