namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// On-disk manifest shape. Every field is nullable so a partially-written or hand-edited file
/// degrades to "nothing approved" rather than failing to deserialize - the same robustness rule
/// the file's writer applies the other way round.
///
/// <para>Matching <see cref="UpdateManifest"/> today. If the installer work later needs more
/// (a channel, a signature, a URL), it is added here as nullable first.</para>
/// </summary>
public sealed class UpdateManifestFile
{
    /// <summary>
    /// Which channel these fields were published to - <c>alpha</c>, <c>beta</c> or <c>stable</c>.
    ///
    /// <para>Advisory: the reader echoes it into the result and its log lines, but never makes a
    /// machine-wide decision from it. The per-channel object model already scopes a manifest to
    /// its channel, so it is diagnostics rather than protection. Nullable, so a manifest written
    /// before this field existed - and every local-prototype manifest - still reads cleanly.</para>
    /// </summary>
    public string? Channel { get; set; }

    /// <summary>Version an operator has approved for installation. Absent or empty means none.</summary>
    public string? ApprovedVersion { get; set; }

    /// <summary>Lowest version allowed to run; below it the host is required to upgrade.</summary>
    public string? MinimumVersion { get; set; }

    /// <summary>
    /// Lowest version an operator may roll <b>back</b> to (ADR-0022). Absent on manifests written
    /// before the field existed, which simply leaves the rollback tier empty.
    /// </summary>
    public string? RollbackVersion { get; set; }

    /// <summary>
    /// Trusted location of the approved version's installer (ADR-0023). The host URL-checks this
    /// before it will take a download. Absent for version-only manifests.
    /// </summary>
    public string? InstallerUrl { get; set; }

    /// <summary>Expected SHA-256 of the installer, as 64 hex characters. The authority for identity.</summary>
    public string? Sha256 { get; set; }
}
