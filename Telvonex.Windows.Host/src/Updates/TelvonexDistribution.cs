namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// Where Telvonex is published.
///
/// <para>The blob endpoint is the <b>APEX</b> HTTPS endpoint on purpose. It serves the same bytes
/// as Azure CDN, but naming the CDN endpoint here would make every version check a CDN round
/// trip, and newly published blobs would not be visible until the CDN cache expired. The apex
/// endpoint reaches origin on a cold cache instead.</para>
///
/// <para>Host-only, per ADR-0024/0025: this knows Telvonex's distribution, and that is exactly the
/// knowledge that must not leak into the shared update contracts.</para>
/// </summary>
public static class TelvonexDistribution
{
    public const string Host = "updates-distribution.example";

    /// <summary>
    /// The old site. It is gone, but a host installed before the move still has it in its
    /// <c>Updates:*</c> configuration, where it would poll it forever and every call would fail.
    /// See <see cref="MigrateManifestUrl"/>.
    /// </summary>
    public const string RetiredHost = "downloads.retired-site.example";

    /// <summary>
    /// Whether <paramref name="url"/> points at the retired download site.
    /// The scheme and path are irrelevant: the whole site is defunct, not one file.
    /// </summary>
    public static bool IsRetired(string? url)
    {
        // A null, blank or relative value yields false, so MigrateManifestUrl passes it through
        // untouched.
        return Uri.TryCreate(url?.Trim(), UriKind.Absolute, out var uri)
               && string.Equals(uri.Host, RetiredHost, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The blob-hosted equivalent of a retired-site URL, or <paramref name="url"/> unchanged when
    /// it is not one.
    ///
    /// <para>This makes a host installed before 2026-07-17 self-heal: its baked-in
    /// <c>appsettings.json</c> names the retired site, and nothing re-bakes that file on
    /// upgrade. The new installer carries a TENANTS-style environment override
    /// (<c>UPDATES__MANIFESTURL</c>, ADR-0027) that WOULD overwrite it - but
    /// <c>UpdateInstaller.ApplyOverrideAsync</c> skips files whose SHA-256 matches the manifest,
    /// and an uploaded <c>channels/stable.json</c> that restates the old configured <c>url</c>
    /// hashes identically. The channel file is a runtime artifact; the override is build input;
    /// they can never agree. Migrating the value where it is <b>read</b> needs no file to change,
    /// no override to differ, and no second publish.</para>
    ///
    /// <para>The scheme and path are preserved: the new site only changes the host, and a
    /// developer pointing at a local <c>http://localhost:.../stable.json</c> deliberately must not
    /// be rewritten to a remote blob.</para>
    /// </summary>
    public static string? MigrateManifestUrl(string? url)
    {
        if (!IsRetired(url))
        {
            return url;
        }

        var builder = new UriBuilder(url!.Trim()) { Host = Host, Port = -1 };

        // Returns the normalized absolute form, which may differ in case or escaping from the
        // configured string.
        return builder.Uri.ToString();
    }
}
