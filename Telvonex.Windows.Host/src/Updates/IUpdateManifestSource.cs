using ErrorOr;

namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// Source of the update manifest.
/// </summary>
public interface IUpdateManifestSource
{
    /// <summary>
    /// Fetches the current update manifest.
    /// </summary>
    Task<ErrorOr<UpdateManifest>> GetManifestAsync(CancellationToken cancellationToken = default);
}
