namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// The operator-facing update operations. "Check now" is always explicit;
/// "Apply now" installs a pending update.
/// </summary>
public interface IUpdateActions
{
    /// <summary>
    /// Aggregate current update state ("Check for updates" view).
    /// </summary>
    Task<UpdateStatusView> GetStatusAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Triggers the check flow immediately.
    /// </summary>
    Task<UpdateActionResult> CheckNowAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Installs a staged update.
    /// </summary>
    Task<UpdateActionResult> ApplyNowAsync(CancellationToken cancellationToken = default);
}
