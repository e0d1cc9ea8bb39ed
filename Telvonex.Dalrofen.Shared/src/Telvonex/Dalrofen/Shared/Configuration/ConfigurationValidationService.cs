/*
 * Runs once after the host starts. It reads every stored setting, validates each one whose key the
 * registry knows, and logs a warning for each invalid value plus a summary count; a failure is
 * logged but never stops the host.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// At startup, checks the stored sdk_configs values against <see cref="ConfigRegistry"/> and logs each
/// invalid value (the admin Config Doctor page shows the same checks).
/// </summary>
public sealed class ConfigurationValidationService : BackgroundService
{
    private readonly IServiceProvider _services;
    private readonly ILogger<ConfigurationValidationService> _logger;

    public ConfigurationValidationService(IServiceProvider services, ILogger<ConfigurationValidationService> logger)
    {
        _services = services;
        _logger = logger;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        // Yielding first lets host startup go on instead of waiting for the database read that
        // follows.
        await Task.Yield();
        try
        {
            // The repository is resolved from a new scope, disposed when the check ends, since
            // this service itself lives as long as the host.
            using var scope = _services.CreateScope();
            var configs = await scope.ServiceProvider.GetRequiredService<ISdkConfigRepository>().GetAllConfigsAsync(stoppingToken);
            var invalid = 0;
            foreach (var config in configs)
            {
                // Keys missing from the registry are not checked and do not add to the invalid
                // count, though the summary still counts them as checked.
                if (!ConfigRegistry.ByKey.TryGetValue(config.ConfigKey, out var metadata)) continue;
                var result = ConfigValidator.Validate(config, metadata);
                if (result.IsValid) continue;
                invalid++;
                _logger.LogWarning("Configuration {ConfigKey} = '{Value}' is invalid: {Error}", config.ConfigKey, config.ConfigValue, result.ErrorMessage);
            }
            _logger.LogInformation("Configuration validation: {Count} stored settings checked, {Invalid} invalid", configs.Count, invalid);
        }
        catch (OperationCanceledException) when (stoppingToken.IsCancellationRequested)
        {
        }
        catch (Exception ex)
        {
            // Any other failure, such as an unreachable database, is logged with its message only
            // and the check is skipped.
            _logger.LogWarning("Configuration validation skipped: {Error}", ex.Message);
        }
    }
}
