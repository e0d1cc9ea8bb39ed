using System.Text.Json;

using ErrorOr;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// <see cref="IUpdateManifestSource"/> backed by a JSON file on the local filesystem: the
/// local-prototype channel, which sits inside a release-and-install loop with no internet or
/// code-signing dependency (ADR-0021).
///
/// <para>The file means "this version may be installed". Telvonex never acts on what the file names
/// beyond logging it: the install decision is made here, by comparing the approved version to the
/// running one. So a manifest can at worst suggest an already-installed version, which the
/// newer-than-running check ignores - it cannot get Telvonex to install anything.</para>
///
/// <para>A missing or unreadable file is an error result, not a crash: the periodic check records
/// it and tries again on the next schedule, while the host carries on serving sales.</para>
/// </summary>
public sealed class StaticFileUpdateManifestSource(
    IOptionsMonitor<StaticFileUpdateManifestOptions> options,
    ILogger<StaticFileUpdateManifestSource> logger
)
    : IUpdateManifestSource
{
    /// <summary>
    /// Same serializer settings as the HTTP source, so a file parses identically from either
    /// channel.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web);

    public async Task<ErrorOr<UpdateManifest>> GetManifestAsync(CancellationToken cancellationToken = default)
    {
        var config = options.CurrentValue;

        // Relative paths are resolved against the process's current directory by the File calls
        // below.
        if (string.IsNullOrWhiteSpace(config.Path))
        {
            return Error.Failure("UpdateManifest.NotConfigured", "No update manifest path is configured.");
        }

        UpdateManifestFile file;

        try
        {
            // A missing file is reported as NotFound rather than Unreadable, so status can tell it
            // apart from a corrupt file.
            if (!File.Exists(config.Path))
            {
                return Error.NotFound("UpdateManifest.Missing", $"No update manifest at {config.Path}.");
            }

            await using var stream = File.OpenRead(config.Path);
            // A file holding only null is read as an empty manifest, which approves nothing.
            file = await JsonSerializer.DeserializeAsync<UpdateManifestFile>(stream, JsonOptions, cancellationToken)
                   ?? new UpdateManifestFile();
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or JsonException)
        {
            logger.LogWarning(ex, "Could not read the update manifest at {Path}", config.Path);
            return Error.Failure("UpdateManifest.Unreadable", $"Could not read {config.Path}: {ex.Message}");
        }

        // An explicit version override wins. It is what makes the Telvonex.SalesOrch companion's
        // "Simulate Telvonex running 1.0.0.7" button work: the SimUpdateTelvonex tool writes
        // DevSettings.json, and this option is re-evaluated on every check.
        var currentVersion = config.CurrentVersion ?? UpdateManifestEvaluator.RunningVersion();

        // Unlike the HTTP source, this result's Channel is not set here.
        return Evaluate(file, currentVersion);
    }

    /// <summary>
    /// Applies the channel rules to a parsed manifest file: validate the approved version, then
    /// surface it only if it is <b>newer than what is running</b>. The production HTTP channel
    /// shares exactly this rule, so the two channels can never disagree on when an update is due.
    /// </summary>
    internal UpdateManifest Evaluate(UpdateManifestFile file, string currentVersion)
        => UpdateManifestEvaluator.Evaluate(file, currentVersion, logger);

    /// <summary>Parses a version, returning null instead of throwing - manifests are operator input.</summary>
    internal static Version? Parse(string version) => UpdateManifestEvaluator.Parse(version);
}
