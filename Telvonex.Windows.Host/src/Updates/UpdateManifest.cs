namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// The outcome of evaluating the fetched policy file against this machine — distinct from
/// <see cref="UpdateManifestFile"/>, which is the raw file itself.
/// </summary>
public sealed class UpdateManifest
{
    public string Channel { get; set; } = "stable";
    public string Status { get; set; } = "NoPolicy";
    public string? ApprovedVersion { get; set; }
    public string? MinimumVersion { get; set; }
    public string? RollbackVersion { get; set; }
    public string? InstallerUrl { get; set; }
    public string? Sha256 { get; set; }

    /// <summary>A newer build is approved than the one running.</summary>
    public bool UpdateAvailable { get; set; }

    /// <summary>The running build is below the floor; applying is mandatory rather than optional.</summary>
    public bool UpdateRequired { get; set; }

    /// <summary>The running build is newer than the approved one and a rollback target has been named.</summary>
    public bool RollbackRequired { get; set; }

    /// <summary>
    /// A required update also sets UpdateAvailable, so either flag alone makes the manifest
    /// actionable.
    /// </summary>
    public bool IsActionable => UpdateAvailable || UpdateRequired || RollbackRequired;
}
