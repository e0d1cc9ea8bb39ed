using ErrorOr;

namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// Stages an update described by a manifest.
/// </summary>
public interface IUpdateStagingService
{
    /// <summary>
    /// Failures are reported through StagingResult rather than an ErrorOr wrapper.
    /// </summary>
    Task<StagingResult> StageAsync(UpdateManifest manifest, CancellationToken cancellationToken = default);
}
