/*
 * Resolves a typed settings object for a named module and caches it per module with a
 * time-to-live. A cache miss or expired entry takes a single lock, reads that module's rows from
 * the repository, lays appsettings override keys over them, and maps the result onto the module's
 * type using the appsettings section as the base. If neither rows nor overrides exist, it falls
 * back to that section or to a new default instance. Each cached entry records where its values
 * came from, which GetSourceAsync reports; ReloadAsync drops entries so the next read loads again.
 */
using System.Collections.Concurrent;
using System.Data;
using Telvonex.Dalrofen.Contracts.Configuration;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// Implementation of database configuration service with caching and fallback support.
/// </summary>
public class DatabaseConfigurationService : IDatabaseConfigurationService
{
    /// <summary>
    /// Configuration section key under which appsettings-based overrides are stored.
    /// Keys follow the same format as the DB: <c>{ModuleName}.{ConfigKey}</c>.
    /// </summary>
    public const string OverrideSectionName = "DalrofenConfigOverrides";

    /// <summary>
    /// Internal cache entry storing configuration with timestamp information.
    /// </summary>
    private sealed class CachedConfiguration
    {
        /// <summary>
        /// Held as object so one dictionary can serve every module type; readers cast it back to
        /// the T they asked for.
        /// </summary>
        public required object Configuration { get; init; }
        /// <summary>
        /// Set from DateTime.UtcNow and compared against DateTime.UtcNow, so the age check does not
        /// depend on local time zone.
        /// </summary>
        public required DateTime LoadedAt { get; init; }
        /// <summary>
        /// Kept with the value so GetSourceAsync can answer from the cache without loading again.
        /// </summary>
        public required ConfigurationSource Source { get; init; }
    }

    private readonly IServiceProvider _serviceProvider;
    private readonly IOptions<PromunOptions> _appSettingsOptions;
    private readonly IOptions<DatabaseConfigurationOptions> _configOptions;
    private readonly IConfiguration? _configuration;
    private readonly ILogger<DatabaseConfigurationService> _logger;
    /// <summary>
    /// Keyed by module name with the default string comparer, so lookups are ordinal and
    /// case-sensitive. Reads go straight to this dictionary without the lock.
    /// </summary>
    private readonly ConcurrentDictionary<string, CachedConfiguration> _cache;
    /// <summary>
    /// Count of one: loads, stores and clears run one at a time, which stops two callers from
    /// querying the repository for the same module at once.
    /// </summary>
    private readonly SemaphoreSlim _cacheLock;
    /// <summary>
    /// Read from options once, at construction, and used for every later age check.
    /// </summary>
    private readonly TimeSpan _cacheTtl;

    public DatabaseConfigurationService(
        IServiceProvider serviceProvider,
        IOptions<PromunOptions> appSettingsOptions,
        IOptions<DatabaseConfigurationOptions> configOptions,
        ILogger<DatabaseConfigurationService> logger,
        IConfiguration? configuration = null)
    {
        _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        _appSettingsOptions = appSettingsOptions ?? throw new ArgumentNullException(nameof(appSettingsOptions));
        _configOptions = configOptions ?? throw new ArgumentNullException(nameof(configOptions));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        // May be null, in which case override keys are never read and repository rows are used
        // unchanged.
        _configuration = configuration;
        _cache = new ConcurrentDictionary<string, CachedConfiguration>();
        _cacheLock = new SemaphoreSlim(1, 1);
        // For example, CacheTtlMinutes of 5 gives 300,000 ms.
        _cacheTtl = TimeSpan.FromMinutes(_configOptions.Value.CacheTtlMinutes);
    }

    /// <inheritdoc />
    public async Task<T> GetConfigurationAsync<T>(string moduleName, CancellationToken ct = default) where T : class, new()
    {
        // Whitespace-only names are rejected as well as null and empty ones.
        if (string.IsNullOrWhiteSpace(moduleName))
        {
            throw new ArgumentException("Module name cannot be null or empty", nameof(moduleName));
        }

        // Check cache first with TTL validation
        if (_cache.TryGetValue(moduleName, out var cached))
        {
            var cacheAge = DateTime.UtcNow - cached.LoadedAt;
            // The check is inclusive: with a 5-minute TTL, an entry aged exactly 300,000 ms is
            // still a hit, and one aged 300,001 ms is reloaded.
            if (cacheAge <= _cacheTtl)
            {
                _logger.LogDebug("Configuration cache HIT for {Module} (Age: {Age}ms)", moduleName, cacheAge.TotalMilliseconds);
                return (T)cached.Configuration;
            }

            _logger.LogDebug("Configuration cache EXPIRED for {Module} (Age: {Age}ms, TTL: {TTL}ms)",
                moduleName, cacheAge.TotalMilliseconds, _cacheTtl.TotalMilliseconds);
        }

        // An expired entry is not removed here; it stays in the dictionary until the load below
        // overwrites it.
        return await LoadConfigurationAsync<T>(moduleName, ct);
    }

    /// <inheritdoc />
    public async Task ReloadAsync(string? moduleName = null, CancellationToken ct = default)
    {
        // Null, empty or whitespace means every module.
        if (string.IsNullOrWhiteSpace(moduleName))
        {
            _logger.LogInformation("Reloading configuration for all modules");
            // Taking the lock makes the clear wait for any load in progress, so a load that
            // finishes just after cannot write its entry back over the cleared cache.
            await _cacheLock.WaitAsync(ct);
            try
            {
                _cache.Clear();
            }
            finally
            {
                _cacheLock.Release();
            }
            _logger.LogInformation("Cleared configuration cache for all modules");
        }
        else
        {
            _logger.LogInformation("Reloading configuration for module: {Module}", moduleName);
            await _cacheLock.WaitAsync(ct);
            try
            {
                // Removing a name that is not cached does nothing.
                _cache.TryRemove(moduleName, out _);
            }
            finally
            {
                _cacheLock.Release();
            }
            _logger.LogInformation("Cleared configuration cache for module: {Module}", moduleName);
        }
    }

    /// <inheritdoc />
    public async Task<ConfigurationSource> GetSourceAsync(string moduleName, CancellationToken ct = default)
    {
        if (string.IsNullOrWhiteSpace(moduleName))
        {
            throw new ArgumentException("Module name cannot be null or empty", nameof(moduleName));
        }

        // Only a missing entry triggers a load; an expired entry still reports its recorded
        // source.
        if (!_cache.TryGetValue(moduleName, out var cachedEntry))
        {
            // Trigger load to populate cache and source information
            switch (moduleName)
            {
                case BusinessLogicNames.Receipting:
                    await GetConfigurationAsync<ReceiptingBusinessLogic>(moduleName, ct);
                    break;
                case BusinessLogicNames.Creditors:
                    await GetConfigurationAsync<CreditorsBusinessLogic>(moduleName, ct);
                    break;
                case BusinessLogicNames.System:
                    await GetConfigurationAsync<PromunOptions>(moduleName, ct);
                    break;
                case BusinessLogicNames.Allocation:
                    await GetConfigurationAsync<RatioAllocationConfig>(moduleName, ct);
                    break;
            }
            // Reads the entry written by the load above, if there was one.
            _cache.TryGetValue(moduleName, out cachedEntry);
        }

        // Defaults when no entry exists, for example for a name the switch does not list.
        return cachedEntry?.Source ?? ConfigurationSource.Defaults;
    }

    /// <summary>
    /// Loads configuration from database, applies appsettings overrides, and caches the result.
    /// </summary>
    private async Task<T> LoadConfigurationAsync<T>(string moduleName, CancellationToken ct) where T : class, new()
    {
        await _cacheLock.WaitAsync(ct);
        try
        {
            // Double-check cache after acquiring lock with TTL validation
            if (_cache.TryGetValue(moduleName, out var cached))
            {
                var cacheAge = DateTime.UtcNow - cached.LoadedAt;
                if (cacheAge <= _cacheTtl)
                {
                    return (T)cached.Configuration;
                }
            }

            // Load from database with appsettings fallback
            var (configuration, source) = await LoadFromDatabaseWithFallbackAsync<T>(moduleName, ct);

            // Cache the result with timestamp
            _cache[moduleName] = new CachedConfiguration
            {
                Configuration = configuration,
                LoadedAt = DateTime.UtcNow,
                Source = source
            };

            if (_configOptions.Value.LogConfigurationSource)
            {
                _logger.LogInformation(
                    "Loaded configuration for {Module} from {Source}",
                    moduleName,
                    source);
            }

            return configuration;
        }
        finally
        {
            _cacheLock.Release();
        }
    }

    /// <summary>
    /// Loads configuration from database with appsettings fallback.
    /// </summary>
    private async Task<(T Configuration, ConfigurationSource Source)> LoadFromDatabaseWithFallbackAsync<T>(
        string moduleName,
        CancellationToken ct) where T : class, new()
    {
        // Try to load from database first
        var dbConfigs = new List<SdkConfig>();
        // Becomes true only when the repository resolves and its query returns without throwing,
        // even if it returns no rows.
        var dbAvailable = false;
        
        // Get fallback configuration first
        var fallbackConfiguration = GetAppSettingsFallback<T>(moduleName);
        
        try
        {
            // A new scope per load lets a scoped repository be resolved from the root provider and
            // disposes it when this block ends.
            using var scope = _serviceProvider.CreateScope();
            var repository = scope.ServiceProvider.GetService<ISdkConfigRepository>();

            if (repository == null)
            {
                _logger.LogWarning("ISdkConfigRepository not registered, falling back to appsettings for {Module}", moduleName);
            }
            else
            {
                var configs = await repository.GetConfigsByModuleAsync(moduleName, ct);
                // A null result is treated the same as an empty list.
                if (configs != null)
                {
                    dbConfigs = configs;
                }
                dbAvailable = true;

                if (dbConfigs.Count == 0)
                {
                    _logger.LogDebug("Database configuration empty for {Module}, may still apply appsettings overrides", moduleName);
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception is logged and swallowed; dbConfigs stays empty, so only overrides or
            // fallbacks can supply values.
            _logger.LogWarning(ex, "Failed to load configuration from database for {Module}, falling back to appsettings", moduleName);
        }

        // Apply appsettings overrides on top of whatever DB returned
        var effectiveConfigs = ApplyAppSettingsOverrides(moduleName, dbConfigs);

        // Proceed with mapping if we have database configurations or overrides
        if (effectiveConfigs.Count > 0)
        {
            // Example: the repository returns no rows and one override key "Receipting.X" exists,
            // so the list has one entry, it is mapped, and the source is AppSettings. Database is
            // reported only when the repository returned at least one row.
            var mappedConfiguration = MapConfiguration<T>(moduleName, effectiveConfigs, fallbackConfiguration);
            // Determine source based on whether we actually got configs from DB or only overrides
            var finalSource = dbAvailable && dbConfigs.Count > 0 ? ConfigurationSource.Database : ConfigurationSource.AppSettings;
            return (mappedConfiguration, finalSource);
        }

        // Fallback to appsettings if enabled
        if (_configOptions.Value.FallbackToAppSettings && fallbackConfiguration is not null)
        {
            // Reached only when the repository gave no rows and no override matched. A module with
            // no appsettings section, such as Allocation, gets null from GetAppSettingsFallback
            // and goes straight to defaults.
            return (fallbackConfiguration, ConfigurationSource.AppSettings);
        }

        // Return defaults as last resort
        _logger.LogWarning("No configuration found for {Module}, using defaults", moduleName);
        // Unknown module names also end here, since none of the earlier steps produce values for
        // them.
        return (new T(), ConfigurationSource.Defaults);
    }

    /// <summary>
    /// Maps database configurations to the appropriate type based on module name.
    /// </summary>
    private T MapConfiguration<T>(
        string moduleName,
        List<SdkConfig> dbConfigs,
        T? fallback) where T : class, new()
    {
        // Map based on known configuration types
        return moduleName switch
        {
            BusinessLogicNames.Receipting when typeof(T) == typeof(ReceiptingBusinessLogic)
                => (T)(object)ConfigurationMapper.MapToReceiptingBusinessLogic(dbConfigs, fallback as ReceiptingBusinessLogic),

            BusinessLogicNames.Creditors when typeof(T) == typeof(CreditorsBusinessLogic)
                => (T)(object)ConfigurationMapper.MapToCreditorsBusinessLogic(dbConfigs, fallback as CreditorsBusinessLogic),

            BusinessLogicNames.System when typeof(T) == typeof(PromunOptions)
                => (T)(object)ConfigurationMapper.MapToDalrofenOptions(dbConfigs, fallback as PromunOptions),

            BusinessLogicNames.Allocation when typeof(T) == typeof(RatioAllocationConfig)
                => (T)(object)ConfigurationMapper.MapToRatioAllocationConfig(dbConfigs, fallback as RatioAllocationConfig),

            _ => throw new NotSupportedException(
                $"Configuration mapping not supported for module '{moduleName}' and type '{typeof(T).Name}'")
        };
    }

    /// <summary>
    /// Applies appsettings-based overrides from the <c>DalrofenConfigOverrides</c> configuration section.
    /// </summary>
    /// <remarks>
    /// Keys must follow the format <c>{ModuleName}.{ConfigKey}</c> (e.g. <c>Receipting.Receipt_Default</c>).
    /// Override values take precedence over any value returned by the database.
    /// </remarks>
    private List<SdkConfig> ApplyAppSettingsOverrides(string moduleName, List<SdkConfig> dbConfigs)
    {
        // Without an IConfiguration, the repository list is returned unchanged.
        if (_configuration == null)
        {
            return dbConfigs;
        }

        var overridesSection = _configuration.GetSection(OverrideSectionName);
        if (!overridesSection.Exists())
        {
            return dbConfigs;
        }

        // Keeps only children that have a scalar value and a key starting with the module name
        // plus a dot, ignoring case. For module "Receipting", "receipting.Receipt_Default" matches
        // and "ReceiptingX.Y" does not. Children that only contain nested sections have a null
        // Value and are dropped.
        var overrides = overridesSection.GetChildren()
            .Where(c => !string.IsNullOrEmpty(c.Key) &&
                        c.Value is not null &&
                        c.Key.StartsWith(moduleName + ".", StringComparison.OrdinalIgnoreCase))
            .ToDictionary(c => c.Key, c => c.Value!, StringComparer.OrdinalIgnoreCase);

        // Returning the original list here keeps repository rows unchanged when nothing applies.
        if (overrides.Count == 0)
        {
            return dbConfigs;
        }

        // Keys here are compared without regard to case, like the override keys, so an override
        // such as "receipting.x" replaces the database row "Receipting.X" rather than adding a
        // second entry. The repository keeps one row per key whatever its case, so ToDictionary
        // sees no duplicates.
        var merged = dbConfigs.ToDictionary(c => c.ConfigKey, StringComparer.OrdinalIgnoreCase);

        foreach (var (key, value) in overrides)
        {
            // A matching row is changed in place, so the SdkConfig object the repository returned
            // now holds the override value.
            if (merged.TryGetValue(key, out var existing))
            {
                _logger.LogInformation(
                    "Config override applied: {Key} = '{Value}' (was '{DbValue}' from DB)",
                    key, value, existing.ConfigValue);
                existing.ConfigValue = value;
            }
            else
            {
                _logger.LogInformation(
                    "Config override applied: {Key} = '{Value}' (not present in DB)", key, value);
                // An override with no matching row becomes a new row under the full override key,
                // with an empty ConfigType and the current module name.
                merged[key] = new SdkConfig
                {
                    ConfigKey = key,
                    ConfigValue = value,
                    ConfigType = string.Empty,
                    ModuleName = moduleName
                };
            }
        }

        // Rows come back in dictionary order, which need not match the order the repository
        // returned them in.
        return merged.Values.ToList();
    }

    /// <summary>
    /// Gets configuration from the appropriate <see cref="BusinessLogicNames"/> section of appsettings.json.
    /// Returns null when the module has no dedicated appsettings section.
    /// </summary>
    private T? GetAppSettingsFallback<T>(string moduleName) where T : class, new()
    {
        var appSettings = _appSettingsOptions.Value;

        // Receipting and Creditors return their sub-sections of the bound options. System returns
        // the whole options object. Any other module, or any other type for these names, yields
        // null.
        return moduleName switch
        {
            BusinessLogicNames.Receipting when typeof(T) == typeof(Telvonex.Dalrofen.Contracts.Configuration.ReceiptingBusinessLogic)
                => (T?)(object?)appSettings.Receipting,
            BusinessLogicNames.Creditors when typeof(T) == typeof(Telvonex.Dalrofen.Contracts.Configuration.CreditorsBusinessLogic)
                => (T?)(object?)appSettings.Creditors,
            BusinessLogicNames.System when typeof(T) == typeof(PromunOptions)
                => (T?)(object?)appSettings,
            _ => null
        };
    }
}
