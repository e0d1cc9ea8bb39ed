using ErrorOr;
using Microsoft.Extensions.Options;
using System.Text.Json;

namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// The service-side implementation of the three things the shell can ask for: report, check, apply.
/// It builds on the same parts the background timer uses, so a requested check and the timer reach
/// identical conclusions rather than two implementations that can drift apart.
/// </summary>
public sealed class UpdateActions : IUpdateActions
{
    public UpdateActions(
        IUpdateManifestSource manifestSource,
        IUpdateStagingService stagingService,
        IUpdateState updateState,
        IServiceProvider serviceProvider,
        IOptionsMonitor<UpdateCheckSettings> settings,
        ILogger<UpdateActions> logger)
    {
        _manifestSource = manifestSource;
        _stagingService = stagingService;
        _updateState = updateState;
        _serviceProvider = serviceProvider;
        _settings = settings;
        _logger = logger;
    }

    /// <inheritdoc />
    public async Task<UpdateStatusView> GetStatusAsync(CancellationToken cancellationToken = default)
    {
        var configuration = _settings.CurrentValue;
        var snapshot = _updateState.Current;

        // A missing directory, a missing marker or an unreadable marker all report as nothing
        // staged rather than failing the status call.
        var pending = ReadPending(configuration.UpdatesDirectory);
        var running = UpdateManifestEvaluator.RunningVersion();
        // A blank channel setting is reported as "stable", the same default the manifest evaluator
        // applies to a blank channel in the policy file.
        var channel = string.IsNullOrWhiteSpace(configuration.Channel) ? "stable" : configuration.Channel;

        // No snapshot yet, for example before the first check has finished, is shown as "Unknown"
        // with every timestamp left null.
        var status = snapshot?.Status ?? "Unknown";
        var available = snapshot?.AvailableVersion;
        DateTimeOffset? checkedAt = snapshot?.CheckedAt;
        DateTimeOffset? attemptedAt = snapshot?.LastAttemptAt;
        var failure = snapshot?.LastFailure;

        var autoApply = configuration.AutoApply;
        var stagedVersion = pending?.Version;
        DateTimeOffset? stagedAt = pending?.StagedAtUtc;

        // Every hold contributor is evaluated on each status request, so a slow contributor slows
        // the status call as well.
        var hold = await HoldReasonAsync(cancellationToken);

        return new UpdateStatusView(
            RunningVersion: running,
            Channel: channel,
            Status: status,
            AvailableVersion: available,
            CheckedAt: checkedAt,
            LastAttemptAt: attemptedAt,
            LastFailure: failure,
            AutoApply: autoApply,
            PendingVersion: stagedVersion,
            PendingStagedAt: stagedAt,
            HoldReason: hold);
    }

    /// <inheritdoc />
    public async Task<UpdateActionResult> CheckNowAsync(CancellationToken cancellationToken = default)
    {
        var manifest = await _manifestSource.GetManifestAsync(cancellationToken);
        if (manifest.IsError)
        {
            // All error descriptions are joined into one message so the operator sees each reason,
            // not only the first.
            var message = string.Join(", ", manifest.Errors.Select(e => e.Description));
            _logger.LogWarning("Operator-requested update check did not succeed: {Errors}", message);
            return UpdateActionResult.Fail("Could not read the update policy: " + message);
        }

        var value = manifest.Value;
        // Only the check fields are refreshed; the last attempt time and failure are carried over,
        // so a check never clears the outcome of an earlier apply.
        _updateState.Set(new UpdateSnapshot(
            value.Status,
            value.IsActionable ? value.ApprovedVersion ?? value.RollbackVersion : null,
            DateTimeOffset.UtcNow,
            _updateState.Current?.LastAttemptAt,
            _updateState.Current?.LastFailure));

        return UpdateActionResult.Ok(value.IsActionable
            ? $"{value.Status}: version {value.ApprovedVersion ?? value.RollbackVersion} is approved for this installation."
            : $"{value.Status}. Nothing to apply.");
    }

    /// <inheritdoc />
    public async Task<UpdateActionResult> ApplyNowAsync(CancellationToken cancellationToken = default)
    {
        // Holds are checked before the policy is fetched, so a held machine does not download
        // anything. The maintenance window is not checked here, so an operator can apply outside
        // it.
        var hold = await HoldReasonAsync(cancellationToken);
        if (hold is not null)
        {
            return UpdateActionResult.Fail($"Updates are on hold: {hold}. Try again once that finishes.");
        }

        var manifest = await _manifestSource.GetManifestAsync(cancellationToken);
        if (manifest.IsError)
        {
            return UpdateActionResult.Fail(
                "Could not read the update policy: " + string.Join(", ", manifest.Errors.Select(e => e.Description)));
        }

        var value = manifest.Value;
        if (!value.IsActionable)
        {
            return UpdateActionResult.Fail($"Nothing to apply — this installation is {value.Status}.");
        }

        // An actionable policy can still lack an installer location; staging is refused rather
        // than attempted with nothing to download.
        if (string.IsNullOrWhiteSpace(value.InstallerUrl))
        {
            return UpdateActionResult.Fail(
                "The approved version has no installer location, so it cannot be downloaded. Check the update policy.");
        }

        var version = value.ApprovedVersion ?? value.RollbackVersion;
        _logger.LogInformation("Operator requested apply of {Version} ({Status})", version, value.Status);

        var staged = await _stagingService.StageAsync(value, cancellationToken);

        // Both the check time and the attempt time are set to now, and a successful stage clears
        // any earlier failure.
        _updateState.Set(new UpdateSnapshot(
            value.Status,
            version,
            DateTimeOffset.UtcNow,
            DateTimeOffset.UtcNow,
            staged.Success ? null : staged.Failure));

        return staged.Success
            ? UpdateActionResult.Ok(
                $"Version {version} has been downloaded and verified. It installs within 15 minutes, when the update task next runs, and the service restarts as part of that.")
            : UpdateActionResult.Fail($"Could not prepare version {version}: {staged.Failure}");
    }

    /// <summary>
    /// The first contributor that holds wins and later ones are not evaluated. Its reason is used,
    /// or its name when it gives none.
    /// </summary>
    private async Task<string?> HoldReasonAsync(CancellationToken cancellationToken)
    {
        foreach (var contributor in _serviceProvider.GetServices<IUpdateHoldContributor>())
        {
            var decision = await contributor.EvaluateAsync(cancellationToken);
            if (decision.Hold)
            {
                return decision.Reason ?? contributor.Name;
            }
        }

        return null;
    }

    private PendingUpdate? ReadPending(string updatesDirectory)
    {
        if (string.IsNullOrWhiteSpace(updatesDirectory))
        {
            return null;
        }

        try
        {
            // The file name must match whatever the staging service writes, or a staged version is
            // never reported.
            var path = Path.Combine(updatesDirectory, "pending.json");
            return File.Exists(path)
                ? JsonSerializer.Deserialize<PendingUpdate>(File.ReadAllText(path), JsonOptions)
                : null;
        }
        catch (Exception ex)
        {
            _logger.LogDebug(ex, "Could not read the pending-update marker");
            return null;
        }
    }

    private static readonly JsonSerializerOptions JsonOptions = new() { PropertyNameCaseInsensitive = true };

    private readonly IUpdateManifestSource _manifestSource;
    private readonly IUpdateStagingService _stagingService;
    private readonly IUpdateState _updateState;
    private readonly IServiceProvider _serviceProvider;
    private readonly IOptionsMonitor<UpdateCheckSettings> _settings;
    private readonly ILogger<UpdateActions> _logger;
}
