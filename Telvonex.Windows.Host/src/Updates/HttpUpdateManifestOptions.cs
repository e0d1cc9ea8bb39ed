namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// Configuration for the production update manifest (<c>UpdateCheck:Http</c> in appsettings).
///
/// <para>Kept separate from the static-file options on purpose: the author-approval offset (ADR-0021)
/// is a property of the <b>local prototype</b>, where Telvonex.SalesOrch writes the manifest itself and
/// so legitimately controls when a version becomes visible. The production manifest is an input
/// Telvonex cannot revise - bending that same arithmetic there would silently delay emergency
/// fixes and would apply the wrong rule the moment anyone pointed the old offset at a real network.</para>
/// </summary>
public sealed class HttpUpdateManifestOptions
{
    public static readonly string[] DefaultAllowedHosts =
    [
        // Azure Blob Storage - the only place updates are actually published. The Front Door
        // custom domain was retired 2026-07-17 after its origin's public-access flag could not be
        // turned back on (every install path was answering 404). Re-add the Front Door host here
        // only once that is confirmed working again, and ideally alongside it: accepting a URL,
        // accepting the consequences.
        TelvonexDistribution.Host,
    ];

    /// <summary>
    /// Base URL of the distribution share. The per-channel file is appended:
    /// <c>{ManifestUrl}/channels/stable.json</c>.
    ///
    /// <para>A URL that already ends in <c>.json</c> is used exactly as given, so an operator can
    /// still point straight at a one-off manifest for testing.</para>
    ///
    /// <para>Leaving this empty disables checking. That is deliberate and must stay true unless
    /// the end-to-end gate has actually been closed: the built-in default would otherwise
    /// be a flip-flop vector against devices that do not yet contain every defect fix.</para>
    /// </summary>
    public string? ManifestUrl { get; set; }

    /// <summary>
    /// The label this host follows: one of <c>dev</c>, <c>alpha</c>, <c>beta</c>, <c>stable</c>.
    ///
    /// <para><b>Per-host, not a fleet setting.</b> Telvonex no longer shares an Azure backplane with the
    /// POS (ADR-0024), so the <c>DefaultChannel</c> row that pinned the whole fleet to <c>dev</c> is
    /// gone - <c>environments/prod.json</c> now sets <c>null</c> and every host follows its own
    /// <c>Updates:Channel</c>, which defaults to <c>stable</c> in <c>appsettings.json</c>. Promoting
    /// is therefore per-host: run <c>Promote-TelvonexHost.ps1</c> on the specific machine. No host may
    /// ship <c>dev</c>, which would re-create the consent gap behind the regression this replaced
    /// (see <c>Publish-TelvonexRelease.ps1</c>).</para>
    ///
    /// <para>Only a non-empty value overrides the configured default. All four files are always
    /// published and advance together; the channel merely selects which one a host reads.</para>
    /// </summary>
    public string? Channel { get; set; }

    /// <summary>
    /// Hosts an installer URL is allowed to come from. Checked against the <b>parsed</b> URL
    /// authority, never the raw string - so a host that merely begins with an allowed name does
    /// not match, and neither does one that hides an allowed name in the user-info part.
    /// </summary>
    public string[]? AllowedInstallerHosts { get; set; }

    /// <summary>
    /// Only null falls back to DefaultAllowedHosts; an empty configured list stays empty and lets
    /// any HTTPS host through.
    /// </summary>
    public string[] EffectiveAllowedHosts => AllowedInstallerHosts ?? DefaultAllowedHosts;

    /// <summary>See <see cref="StaticFileUpdateManifestOptions.CurrentVersion"/>.</summary>
    public string? CurrentVersion { get; set; }
}
