/*
 * Adds logging and a module reload through IDatabaseConfigurationService to ISdkConfigRepository
 * writes. Each method writes, then logs, then reloads, so an exception from the write skips both
 * the log and the reload. The module name chooses which module is reloaded, and for upserts it is
 * also stored on the row.
 */
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// Writes to <c>sdk_configs</c> and, on every change, drives
/// <see cref="IDatabaseConfigurationService.ReloadAsync"/> for the affected module so its
/// cached configuration is rebuilt.
/// </summary>
internal class SdkConfigWriter : ISdkConfigWriter
{
    private readonly ISdkConfigRepository _repository;
    private readonly IDatabaseConfigurationService _configService;
    private readonly ILogger<SdkConfigWriter> _logger;

    public SdkConfigWriter(
        ISdkConfigRepository repository,
        IDatabaseConfigurationService configService,
        ILogger<SdkConfigWriter> logger)
    {
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _configService = configService ?? throw new ArgumentNullException(nameof(configService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task UpsertAsync(
        string moduleName, string configKey, string configValue, string configType, CancellationToken ct = default)
    {
        // skipValidation is left at false, so the repository validates the value against its
        // registered metadata before writing.
        await _repository.SetConfigAsync(new SdkConfig
        {
            ConfigKey = configKey,
            ConfigValue = configValue,
            ConfigType = configType,
            ModuleName = moduleName,
        }, cancellationToken: ct);
        _logger.LogInformation(
            "Upserted sdk_config: {Key} = '{Value}' ({Module})", configKey, configValue, moduleName);
        // The reload runs only after SetConfigAsync has committed and returned.
        await _configService.ReloadAsync(moduleName, ct);
    }

    public async Task DeleteAsync(string moduleName, string configKey, CancellationToken ct = default)
    {
        // moduleName is not passed to the repository: the delete matches on the config key alone.
        await _repository.DeleteConfigAsync(configKey, ct);
        _logger.LogInformation(
            "Deleted sdk_config: {Key} ({Module})", configKey, moduleName);
        await _configService.ReloadAsync(moduleName, ct);
    }
}
