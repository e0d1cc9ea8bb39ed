using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

using ErrorOr;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// The production <see cref="IUpdateManifestSource"/>: reads the per-channel manifest Telvonex
/// publishes at <c>&lt;ManifestUrl&gt;/channels/{channel}.json</c>.
///
/// <para>This is deliberately a <b>host</b> component. The URL layout, the channel set and the
/// HTTPS policy are all knowledge of how Telvonex distributes itself, and ADR-0025 forbids that
/// knowledge from living in shared code. The shared contract only says "give me a manifest".</para>
///
/// <para>What it adds over <see cref="StaticFileUpdateManifestSource"/> is not just the transport.
/// The production channel must NOT hand a cashier's machine a pre-release entry that happens to be
/// first in the feed. The evaluation - newest stable that is newer than what is running - lives in
/// <see cref="UpdateManifestEvaluator"/>, which the static source shares; this class only has to
/// resolve the channel and move the bytes.</para>
/// </summary>
public sealed class HttpUpdateManifestSource(
    IHttpClientFactory httpClientFactory,
    IOptionsMonitor<HttpUpdateManifestOptions> options,
    IOptionsMonitor<UpdateCheckSettings> settings,
    ILogger<HttpUpdateManifestSource> logger
)
    : IUpdateManifestSource
{
    /// <summary>
    /// The named client is the only place that may consult an outbound proxy; see
    /// <c>AddSystemIdleServices</c>. A DI-constructed <see cref="HttpClient"/> silently bypasses it.
    /// </summary>
    public const string ClientName = "TelvonexUpdateManifest";

    /// <summary>
    /// Web defaults make property names case-insensitive and camelCase, matching fields like
    /// approvedVersion in the published JSON.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web);

    public async Task<ErrorOr<UpdateManifest>> GetManifestAsync(CancellationToken cancellationToken = default)
    {
        // Read on every call, so configuration edits take effect on the next check without a
        // restart.
        var config = options.CurrentValue;

        if (string.IsNullOrWhiteSpace(config.ManifestUrl))
        {
            return Error.Failure("UpdateManifest.NotConfigured", "No update manifest URL is configured (UpdateCheck:ManifestUrl).");
        }

        var channel = ResolveChannel(config);
        var manifestUri = BuildManifestUri(config.ManifestUrl, channel);

        if (manifestUri is null)
        {
            return Error.Validation("UpdateManifest.BadUrl", $"'{config.ManifestUrl}' is not an absolute URL.");
        }

        // Checked before any request, so a disallowed host is never contacted.
        if (HostProblem(manifestUri, config) is { } hostProblem)
        {
            return Error.Validation("UpdateManifest.HostNotAllowed", $"Manifest URL rejected: {hostProblem}");
        }

        UpdateManifestFile file;

        try
        {
            var client = httpClientFactory.CreateClient(ClientName);
            // Only headers are buffered here; the body is streamed into the deserializer below.
            using var response = await client.GetAsync(manifestUri, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                // A channel file that has never been published is reported as not found,
                // distinct from a server that could not be reached.
                return Error.NotFound("UpdateManifest.Missing", $"No manifest published at {manifestUri}.");
            }

            if (!response.IsSuccessStatusCode)
            {
                return Error.Failure("UpdateManifest.Unavailable", $"{manifestUri} answered {(int)response.StatusCode}.");
            }

            await using var stream = await response.Content.ReadAsStreamAsync(cancellationToken);
            // A literal JSON null deserializes to null and becomes an empty file, which evaluates
            // as nothing approved.
            file = await JsonSerializer.DeserializeAsync<UpdateManifestFile>(stream, JsonOptions, cancellationToken)
                   ?? new UpdateManifestFile();
        }
        catch (Exception ex) when (ex is HttpRequestException or JsonException or TaskCanceledException
                                   && !cancellationToken.IsCancellationRequested)
        {
            logger.LogWarning(ex, "Could not read the update manifest at {Url}", manifestUri);
            return Error.Failure("UpdateManifest.Unreadable", $"Could not read {manifestUri}: {ex.Message}");
        }

        // A manifest can only name the installer - never the updater executable (ADR-0010) - so
        // its installer URL gets the same host check. Checked here rather than lazily at apply
        // time: an operator should see "rejected" in status, not "no update needed".
        if (!string.IsNullOrWhiteSpace(file.InstallerUrl))
        {
            // A relative installer URL is rejected outright rather than resolved against the
            // manifest's location.
            if (!Uri.TryCreate(file.InstallerUrl, UriKind.Absolute, out var installerUri))
            {
                return Error.Validation("UpdateManifest.BadInstallerUrl", $"Installer URL '{file.InstallerUrl}' is not absolute.");
            }

            if (HostProblem(installerUri, config) is { } installerProblem)
            {
                logger.LogWarning("Update manifest at {Url} names a disallowed installer location: {Problem}", manifestUri, installerProblem);
                return Error.Validation("UpdateManifest.InstallerHostNotAllowed", $"Installer URL rejected: {installerProblem}");
            }
        }

        // An explicit CurrentVersion in options wins over the build-derived version.
        var currentVersion = config.CurrentVersion ?? UpdateManifestEvaluator.RunningVersion();
        var evaluation = UpdateManifestEvaluator.Evaluate(file, currentVersion, logger);
        // Channel is set after evaluation so the result always reports the channel actually
        // fetched, whatever the file's own Channel field says.
        evaluation.Channel = channel;

        return evaluation;
    }

    /// <summary>
    /// The channel this host follows: the manifest options' own value first, then the update-check
    /// settings, and <c>stable</c> when neither names one.
    /// </summary>
    private string ResolveChannel(HttpUpdateManifestOptions config)
    {
        var channel = config.Channel;

        if (string.IsNullOrWhiteSpace(channel))
        {
            channel = settings.CurrentValue.Channel;
        }

        // Lowercased so that Stable and stable map to the same channels/stable.json path.
        return string.IsNullOrWhiteSpace(channel) ? "stable" : channel.Trim().ToLowerInvariant();
    }

    /// <summary>
    /// Where this host's manifest lives, given its label.
    ///
    /// <para><b>Path-based, deliberately.</b> <c>{ManifestUrl}/{channel}.json</c> was the original
    /// shape, but published updates live under Azure Blob Storage, and the natural address for the
    /// three channels - a storage <b>Static Website</b> hostname, which exists precisely because
    /// blob public-access settings cannot be reconfigured on the shared storage account - is
    /// <c>https://&lt;account&gt;.z&lt;NN&gt;.web.core.windows.net/channels/{channel}.json</c>. Through Azure
    /// Front Door that origin serves <b>only under <c>/channels/…</c></b>; it has no route for
    /// <c>/{channel}.json</c>. Every host already shipped, and any operator's settings file, pins a
    /// <c>ManifestUrl</c> with no manifest path, so the only address that works is the one with
    /// <c>/channels</c> appended. A bare base URL still works, so pointing directly at the storage
    /// account keeps working too.</para>
    /// </summary>
    internal static Uri? BuildManifestUri(string manifestUrl, string channel)
    {
        var trimmed = manifestUrl.Trim();

        // Case-insensitive, so STABLE.JSON is also taken as an exact file and no channel is
        // appended.
        if (trimmed.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
        {
            // An operator can still point ManifestUrl straight at a specific channel file.
            return Uri.TryCreate(trimmed, UriKind.Absolute, out var exact) ? exact : null;
        }

        return Uri.TryCreate($"{trimmed.TrimEnd('/')}/channels/{channel}.json", UriKind.Absolute, out var uri)
            ? uri
            : null;
    }

    /// <summary>
    /// Why a URL must not be fetched from, or null if it is acceptable.
    ///
    /// <para>HTTPS is required, and the host must be on the allow-list. Without the allow-list a
    /// single writable setting (or a redirect we follow) would let the updater pull and run
    /// anything - so this is a security boundary, not a convenience filter.</para>
    /// </summary>
    internal static string? HostProblem(Uri uri, HttpUpdateManifestOptions options)
    {
        if (!string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
        {
            return $"'{uri}' is not HTTPS";
        }

        // An explicitly configured empty array differs from null: it is not replaced by the
        // defaults.
        var allowed = options.EffectiveAllowedHosts;

        // With an empty list every HTTPS host passes, so only the scheme is enforced.
        if (allowed.Length == 0)
        {
            return null;
        }

        // Compares against Uri.Host, so user-info and port are ignored and a host that only starts
        // with an allowed name does not match.
        return allowed.Any(h => string.Equals(h.Trim(), uri.Host, StringComparison.OrdinalIgnoreCase))
            ? null
            : $"host '{uri.Host}' is not in UpdateCheck:AllowedInstallerHosts";
    }
}
