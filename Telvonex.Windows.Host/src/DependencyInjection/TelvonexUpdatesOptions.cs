namespace Telvonex.Windows.Host.DependencyInjection;

/// <summary>
/// Host-level wiring for the auto-update subsystem.
/// </summary>
public sealed class TelvonexUpdatesOptions
{
    /// <summary>
    /// Absolute path to the host data directory holding <c>updates/</c>.
    /// </summary>
    public string DataDirectory { get; set; } = string.Empty;

    /// <summary>
    /// Default leaf-name prefix the host expects on installer artifacts.
    /// </summary>
    public string InstallerFileNamePrefix { get; set; } = "Update-";

    /// <summary>
    /// When <c>true</c>, registers <c>UpdateCheckTimerService</c> to drive periodic checks
    /// via an in-process timer.
    /// </summary>
    public bool ScheduleWithTimer { get; set; }
}
