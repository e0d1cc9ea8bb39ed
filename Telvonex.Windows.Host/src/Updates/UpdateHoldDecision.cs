namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// Whether a staged update should wait for now, and if so why.
/// </summary>
/// <param name="Hold">True when the update must not be applied yet.</param>
/// <param name="Reason">Operator-facing explanation of the hold, or null when proceeding.</param>
public readonly record struct UpdateHoldDecision(bool Hold, string? Reason = null)
{
    /// <summary>
    /// Cached instance; Reason stays null whenever Hold is false.
    /// </summary>
    public static UpdateHoldDecision Proceed { get; } = new(false, null);

    /// <summary>
    /// Reason is operator-facing, so it should read as a complete explanation.
    /// </summary>
    public static UpdateHoldDecision Wait(string reason) => new(true, reason);
}
