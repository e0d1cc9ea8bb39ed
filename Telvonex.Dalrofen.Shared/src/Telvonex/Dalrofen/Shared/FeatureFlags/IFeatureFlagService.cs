namespace Telvonex.Dalrofen.Shared.FeatureFlags;

/// <summary>
/// Reads module-enablement flags.
/// </summary>
public interface IFeatureFlagService
{
    /// <summary>
    /// Answers whether the named module is switched on.
    /// </summary>
    Task<bool> IsModuleEnabledAsync(string moduleName, CancellationToken ct = default);
}
