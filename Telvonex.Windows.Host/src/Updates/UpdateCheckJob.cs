using Microsoft.Extensions.Options;

namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// One update-check cycle: read the manifest, then decide whether to stage the approved version.
/// </summary>
public sealed class UpdateCheckJob
{
    private readonly IUpdateManifestSource _manifestSource;
    private readonly IUpdateStagingService _stagingService;
    private readonly IUpdateState _updateState;
    private readonly System.IServiceProvider _serviceProvider;
    private readonly IOptionsMonitor<UpdateCheckSettings> _settings;
    private readonly ILogger<UpdateCheckJob> _logger;

    public UpdateCheckJob(
        IUpdateManifestSource manifestSource,
        IUpdateStagingService stagingService,
        IUpdateState updateState,
        System.IServiceProvider serviceProvider,
        IOptionsMonitor<UpdateCheckSettings> settings,
        ILogger<UpdateCheckJob> logger)
    {
        _manifestSource = manifestSource;
        _stagingService = stagingService;
        _updateState = updateState;
        _serviceProvider = serviceProvider;
        _settings = settings;
        _logger = logger;
    }

    /// <summary>Runs a single cycle.</summary>
    public async Task ExecuteAsync(CancellationToken cancellationToken = default)
    {
        // Settings are read once, so a change made mid-cycle only applies from the next cycle.
        var configuration = _settings.CurrentValue;

        var manifestResult = await _manifestSource.GetManifestAsync(cancellationToken);
        if (manifestResult.IsError)
        {
            // Fetch failures are logged at debug level only, and the snapshot is left untouched,
            // so the status keeps the last good check.
            _logger.LogDebug(
                "Update manifest fetch did not succeed: {Errors}",
                string.Join(", ", manifestResult.Errors.Select(e => e.Description)));
            return;
        }

        var manifest = manifestResult.Value;
        var availableVersion = manifest.IsActionable
            ? manifest.ApprovedVersion ?? manifest.RollbackVersion
            : null;

        // Both stay null unless staging is actually attempted, so every cycle overwrites the
        // previous attempt and failure, unlike an operator check.
        DateTimeOffset? lastAttemptAt = null;
        string? lastFailure = null;

        if (manifest.IsActionable)
        {
            _logger.LogInformation(
                "Update {Status}: approved version {Approved}",
                manifest.Status,
                manifest.ApprovedVersion);
        }

        // Auto-apply needs all three: the setting on, an actionable policy and an installer
        // location. Otherwise this is only a check.
        if (configuration.AutoApply && manifest.IsActionable && !string.IsNullOrWhiteSpace(manifest.InstallerUrl))
        {
            var skipReason = await GatingSkipReasonAsync(configuration, cancellationToken);
            if (skipReason is null)
            {
                // The attempt time is recorded before staging, so it is set even when staging
                // fails.
                lastAttemptAt = DateTimeOffset.UtcNow;
                var staged = await _stagingService.StageAsync(manifest, cancellationToken);
                if (!staged.Success)
                {
                    lastFailure = staged.Failure;
                    _logger.LogWarning("Update staging failed: {Failure}", staged.Failure);
                }
            }
            else
            {
                _logger.LogDebug("Auto-apply deferred: {Reason}", skipReason);
            }
        }

        _updateState.Set(new UpdateSnapshot(
            manifest.Status,
            availableVersion,
            DateTimeOffset.UtcNow,
            lastAttemptAt,
            lastFailure));
    }

    /// <summary>
    /// Same hold rule as the operator path, plus the maintenance window. Holds are evaluated first,
    /// so the hold reason is the one reported when both apply.
    /// </summary>
    private async Task<string?> GatingSkipReasonAsync(
        UpdateCheckSettings configuration,
        CancellationToken cancellationToken)
    {
        var contributors = _serviceProvider.GetServices<IUpdateHoldContributor>();

        foreach (var contributor in contributors)
        {
            var decision = await contributor.EvaluateAsync(cancellationToken);
            if (decision.Hold)
            {
                return decision.Reason ?? contributor.Name;
            }
        }

        // Compared in local time, not UTC, because the window bounds are wall-clock times.
        return configuration.IsWithinMaintenanceWindow(DateTime.Now) ? null : "outside the maintenance window";
    }
}
