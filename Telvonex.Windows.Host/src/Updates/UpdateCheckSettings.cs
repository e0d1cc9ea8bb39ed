namespace Telvonex.Windows.Host.Updates;

public class UpdateCheckSettings
{
    public const string SectionName = "UpdateCheck";
    public string UpdatesDirectory { get; set; } = string.Empty;
    public string InstallerFileNamePrefix { get; set; } = "Update-";
    public bool Enabled { get; set; } = true;
    /// <summary>
    /// Nothing here reads Cron; the timer schedules by IntervalMinutes.
    /// </summary>
    public string Cron { get; set; } = "0 * * * *";
    /// <summary>
    /// Zero or a negative value falls back to 60 in the timer.
    /// </summary>
    public int IntervalMinutes { get; set; } = 60;
    public string? Channel { get; set; }
    public bool AutoApply { get; set; } = true;
    public string? MaintenanceWindowStart { get; set; }
    public string? MaintenanceWindowEnd { get; set; }

    /// <summary>
    /// Whether the downloaded installer's signature must be valid and issued to
    /// <see cref="ExpectedSigner"/> before it can be staged for installation. On by default.
    /// </summary>
    public bool RequireSignature { get; set; } = true;

    /// <summary>
    /// The certificate subject expected for the installer's signer.
    /// </summary>
    public string? ExpectedSigner { get; set; } = "Contoso Publishing";

    public int DownloadTimeoutMinutes { get; set; } = 20;

    /// <summary>
    /// Whether an update should be applied now, given local wall-clock time. If either bound is
    /// missing or unreadable there is no window at all, so the update is not gated on it.
    /// </summary>
    public bool IsWithinMaintenanceWindow(DateTime nowLocal)
    {
        // Unparsable or missing bounds mean no window, so auto-apply is never blocked by a
        // malformed setting.
        if (!TimeOnly.TryParse(MaintenanceWindowStart, out var start) ||
            !TimeOnly.TryParse(MaintenanceWindowEnd, out var end))
        {
            return true;
        }

        // Both ends are inclusive. With 02:00–04:00, both 02:00 and 04:00 count as inside.
        var now = TimeOnly.FromDateTime(nowLocal);

        // A window may wrap over midnight, e.g. 23:00–05:00.
        return start <= end
            ? now >= start && now <= end
            : now >= start || now <= end;
    }
}
