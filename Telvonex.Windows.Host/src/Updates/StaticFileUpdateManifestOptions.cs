namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// Configuration for the local-prototype update manifest (<c>UpdateCheck:StaticFile</c> in appsettings).
///
/// <para>In the development deployment Telvonex.SalesOrch writes the manifest itself, on whatever
/// machine it is running; Telvonex only reads it. There is deliberately no author delay to configure
/// here - in a single-developer inner loop with no fleet to protect, visibility lag would only
/// slow the loop down.</para>
/// </summary>
public sealed class StaticFileUpdateManifestOptions
{
    /// <summary>
    /// Where the manifest is read from.
    ///
    /// <para>Relative paths are resolved against the repository root (see
    /// <see cref="PathResolver"/>), matching how the data directory is resolved. This must agree
    /// with Telvonex.SalesOrch's DevSettings.json, which points at the same file.</para>
    /// </summary>
    public string? Path { get; set; }

    /// <summary>
    /// Version the local process treats as "currently running".
    ///
    /// <para>Resolution order: <b>this option first</b>, because Telvonex.SalesOrch's
    /// "Simulate Telvonex &lt;version&gt;" button writes DevSettings.json to make the host believe it
    /// sits at an older version. Falling back to
    /// <see cref="UpdateManifestEvaluator.RunningVersion"/> next, which is derived from the
    /// executable's version (<c>1.0.0.6+a2ca0bd…</c>) and so moves with every build; after a
    /// promote the already-installed host must stop reporting "change available" on the next check.
    /// Baking this setting would freeze the build-derived running version and defeat that.</para>
    /// </summary>
    public string? CurrentVersion { get; set; }
}
