using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using System.Text.Json;

namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// Reads the result of the immediately preceding install once the service is up, records it in the
/// update state, and moves the result file aside so it is reported only once.
/// </summary>
public sealed class UpdateResultStartupReader : IHostedService
{
    private static readonly JsonSerializerOptions JsonOptions = new() { PropertyNameCaseInsensitive = true };

    private readonly IUpdateState _updateState;
    private readonly IOptionsMonitor<UpdateCheckSettings> _settings;
    private readonly ILogger<UpdateResultStartupReader> _logger;

    /// <summary>
    /// The version part of a build identity, without any pre-release or build-metadata suffix.
    /// </summary>
    private static string VersionCore(string? version)
    {
        // Compares as strings, not parsed versions, so "2.1" and "2.1.0" count as different.
        return UpdateResultVersion.Core(version);
    }

    public UpdateResultStartupReader(
        IUpdateState updateState,
        IOptionsMonitor<UpdateCheckSettings> settings,
        ILogger<UpdateResultStartupReader> logger)
    {
        _updateState = updateState;
        _settings = settings;
        _logger = logger;
    }

    public Task StartAsync(CancellationToken cancellationToken)
    {
        try
        {
            var directory = _settings.CurrentValue.UpdatesDirectory;
            var path = Path.Combine(directory, "result.json");
            if (!File.Exists(path))
            {
                return Task.CompletedTask;
            }

            var result = JsonSerializer.Deserialize<UpdateResult>(File.ReadAllText(path), JsonOptions);
            if (result is not null)
            {
                // "Succeeded" only means the installer claims it replaced the files. Confirming the
                // running version closes that gap: success with a different version behind it is
                // reported as not applied.
                var confirmed = result.Success &&
                    !string.IsNullOrWhiteSpace(result.RunningVersion) &&
                    VersionCore(result.RunningVersion) == VersionCore(result.Version);

                var failure = result.Success
                    ? (confirmed || result.RunningVersion is null
                        ? null
                        : $"Installed {result.Version} but the service reported {result.RunningVersion} afterwards.")
                    : result.Failure;

                _updateState.Set(new UpdateSnapshot(
                    result.Success && failure is null ? "Current" : "UpdateRequired",
                    AvailableVersion: null,
                    CheckedAt: DateTimeOffset.UtcNow,
                    LastAttemptAt: result.AttemptedAtUtc,
                    LastFailure: failure));

                _logger.LogInformation(
                    "Loaded last update result: version {Version}, success={Success}, exit={ExitCode}, running={RunningVersion} ({RunningCommit}), ready={Ready}",
                    result.Version,
                    result.Success,
                    result.ExitCode,
                    result.RunningVersion ?? "unverified",
                    result.RunningCommit ?? "-",
                    result.Ready);
            }

            // Move it aside rather than delete it, so it is still there to inspect by hand,
            // and so a second start does not re-report it.
            var lastPath = Path.Combine(directory, "result.last.json");
            // File.Move does not overwrite, so the previous copy must be removed first.
            if (File.Exists(lastPath))
            {
                File.Delete(lastPath);
            }

            // If the result cannot be parsed, the exception skips the move, so the file stays and
            // is tried again on the next start.
            File.Move(path, lastPath);
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Failed to read update result on startup");
        }

        return Task.CompletedTask;
    }

    public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
}

internal static class UpdateResultVersion
{
    public static string Core(string? version)
    {
        return string.IsNullOrWhiteSpace(version) ? string.Empty : version.Split('-', '+')[0].Trim();
    }
}

/// <summary>Shape of <c>{UpdatesDirectory}\result.json</c>.</summary>
internal sealed class UpdateResult
{
    public bool Success { get; set; }
    public int ExitCode { get; set; }
    public string Version { get; set; } = string.Empty;
    public string? Failure { get; set; }
    public string? RunningVersion { get; set; }
    public string? RunningCommit { get; set; }

    /// <summary>
    /// Whether the running service reported ready after the install, if that could be determined.
    /// </summary>
    public bool? Ready { get; set; }
    public DateTimeOffset AttemptedAtUtc { get; set; }
}
