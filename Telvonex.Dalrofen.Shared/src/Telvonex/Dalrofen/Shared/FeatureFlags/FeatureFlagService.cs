/*
 * Answers whether a named module is switched on by reading a boolean setting from the config
 * repository. The lookup order is the stored value, then the registry default for the key, then
 * true. Any exception is logged and also yields true.
 */
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Shared.FeatureFlags;

public class FeatureFlagService : IFeatureFlagService
{
    private readonly ISdkConfigRepository _repository;
    private readonly ILogger<FeatureFlagService> _logger;

    public FeatureFlagService(
        ISdkConfigRepository repository,
        ILogger<FeatureFlagService> logger)
    {
        _repository = repository;
        _logger = logger;
    }

    public async Task<bool> IsModuleEnabledAsync(string moduleName, CancellationToken ct = default)
    {
        // For example, moduleName Billing reads the key Features.Modules.Billing.
        var configKey = $"Features.Modules.{moduleName}";
        return await GetBooleanFlagAsync(configKey, defaultValue: true, ct);
    }

    private async Task<bool> GetBooleanFlagAsync(string configKey, bool defaultValue, CancellationToken ct)
    {
        try
        {
            var config = await _repository.GetConfigAsync(configKey, ct);
            // A stored value that fails bool.TryParse, such as yes, returns the default at once;
            // the registry default is consulted only when there is no stored value.
            if (config?.ConfigValue is not null)
                return bool.TryParse(config.ConfigValue, out var value) ? value : defaultValue;

            // Fallback to metadata default
            if (ConfigRegistry.ByKey.TryGetValue(configKey, out var metadata) && metadata.DefaultValue is not null)
                return bool.TryParse(metadata.DefaultValue, out var meta) ? meta : defaultValue;

            return defaultValue;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Failed to read feature flag {ConfigKey}, defaulting to {Default}", configKey, defaultValue);
            return defaultValue;
        }
    }
}
