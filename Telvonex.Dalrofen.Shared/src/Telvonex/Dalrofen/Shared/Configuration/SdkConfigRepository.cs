/*
 * Reads and writes sdk_configs rows with raw SQL over an ODBC connection and turns each row into
 * an SdkConfig. Every read method first calls EnsureCacheAsync, which loads the whole table once
 * into a case-insensitive dictionary; the methods then filter or sort that dictionary in memory.
 * SetConfigAsync validates against ConfigRegistry metadata, then checks for the key and updates or
 * inserts inside a serializable transaction, and DeleteConfigAsync deletes inside one as well.
 * Both drop the cache only after committing, so the next read reloads from the database. A missing
 * table gives empty reads but makes SetConfigAsync throw ConfigurationException.
 */
using System.Data;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Promun;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Shared.Configuration;

// Quoted sdk_configs column names used by the raw queries below; the SELECT aliases
// them back to the entity's property names.
file static class ConfigColumns
{
    /// <summary>
    /// Double quotes make these quoted identifiers, so the database matches each column name
    /// exactly as written instead of case-folding it.
    /// </summary>
    public const string ConfigKey = "\"config_key\"";
    public const string ConfigValue = "\"config_value\"";
    public const string ConfigType = "\"config_type\"";
    public const string ModuleName = "\"module_name\"";
    public const string ModifiedDate = "\"modified_date\"";
}

/// <summary>
/// <c>sdk_configs</c> access over the physical connection (<see cref="IConnectionManager"/>)
/// with Dapper — deliberately <b>not</b> EF Core. Reads and writes run hand-written raw
/// queries rather than ones drawn from an entity model.
/// </summary>
public class SdkConfigRepository : ISdkConfigRepository
{
    /// <summary>
    /// No connection is held between calls: each method opens its own connection and disposes it
    /// through using.
    /// </summary>
    private readonly IConnectionManager _connectionManager;
    private readonly ILogger<SdkConfigRepository> _logger;

    // Full-set cache populated on first use per instance and cleared by
    // SetConfig/DeleteConfig. Holds the entire sdk_configs table, because a filtered
    // cache would serve wrong/empty results to the no-argument methods.
    private Dictionary<string, SdkConfig>? _cache;

    public SdkConfigRepository(
        IConnectionManager connectionManager,
        ILogger<SdkConfigRepository> logger)
    {
        // Null dependencies fail at construction rather than at the first query.
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Loads the whole table once per instance and keeps it until a write clears it, so later reads
    /// never see rows changed by other instances. Keys compare case-insensitively, so of two rows
    /// whose keys differ only by case, only the first loaded is kept.
    /// </summary>
    private async Task EnsureCacheAsync(CancellationToken ct)
    {
        // A populated but empty dictionary, from a missing or empty table, still counts as loaded,
        // so the database is not queried again until a write clears it.
        if (_cache is not null) return;

        _logger.LogDebug("Populating SDK config cache from database");

        // Loads every row for every module in one query; when the table is missing, this returns
        // an empty list rather than throwing.
        var configs = await FetchAllFromDbAsync(ct);
        // OrdinalIgnoreCase makes key lookups case-insensitive: asking for "system.timezone" finds
        // a row stored as System.Timezone.
        var cache = new Dictionary<string, SdkConfig>(StringComparer.OrdinalIgnoreCase);
        foreach (var c in configs)
        {
            // Rows arrive ordered by module and then by key, so among case-only duplicates the row
            // kept is the one the database sorts first.
            if (!cache.TryAdd(c.ConfigKey, c))
                _logger.LogWarning("Duplicate config key differing only by case ignored: {ConfigKey}", c.ConfigKey);
        }
        // Assigned only after the loop ends, so an exception while loading leaves _cache null and
        // the next call tries again.
        _cache = cache;
    }

    /// <summary>
    /// True when the <c>sdk_configs</c> table is present. Only a table-not-found error (SQLSTATE
    /// 42S02) of the probe query counts as absent; any other failure is thrown. The table is not
    /// created here; the operator is sent to load the reference schema instead.
    /// </summary>
    private async Task<bool> TableExistsAsync(IDbConnection connection)
    {
        // The count itself is discarded; the query only shows whether the table can be read.
        try
        {
            await connection.ExecuteScalarAsync(
                $"SELECT COUNT(*) FROM {TableMetadataExtensions.GetTableName<SdkConfigs>()}");
            return true;
        }
        catch (System.Data.Odbc.OdbcException ex) when (ex.Errors.Cast<System.Data.Odbc.OdbcError>().Any(e => e.SQLState == "42S02"))
        {
            // An OdbcException carrying several errors counts as a missing table if any one of
            // them has that state.
            return false;
        }
    }

    /// <summary>
    /// Reported wherever <see cref="TableExistsAsync"/> returns false: logged on reads,
    /// thrown on writes.
    /// </summary>
    private static string MissingTableMessage =>
        $"{TableMetadataExtensions.GetTableName<SdkConfigs>()} does not exist in the promun database. "
        + "Load the reference schema for it — from the admin Schema page, or "
        + "`promun-dba schema apply promun` on the database host. It is no longer created "
        + "automatically, because a table built here would not match the reference.";

    /// <summary>
    /// Setting the field to null makes EnsureCacheAsync's null check the single trigger for a
    /// reload.
    /// </summary>
    private void InvalidateCache() => _cache = null;

    public async Task<SdkConfig?> GetConfigAsync(string configKey, CancellationToken cancellationToken = default)
    {
        // A blank or whitespace-only key is rejected before the cache is touched, so a bad
        // argument never causes a database load.
        if (string.IsNullOrWhiteSpace(configKey))
            throw new ArgumentException("Config key cannot be null or empty", nameof(configKey));

        await EnsureCacheAsync(cancellationToken);
        // An unknown key leaves config null and the method returns null; the null-forgiving
        // operator relies on EnsureCacheAsync having assigned _cache.
        _cache!.TryGetValue(configKey, out var config);
        return config;
    }

    public async Task<List<SdkConfig>> GetConfigsByModuleAsync(string moduleName, CancellationToken cancellationToken = default)
    {
        if (string.IsNullOrWhiteSpace(moduleName))
            throw new ArgumentException("Module name cannot be null or empty", nameof(moduleName));

        await EnsureCacheAsync(cancellationToken);
        // Module names match case-insensitively, so "debtors" returns rows stored with module
        // Debtors. OrderBy uses the default string comparer, so the order can differ from the
        // database's ORDER BY.
        return _cache!.Values
            .Where(c => string.Equals(c.ModuleName, moduleName, StringComparison.OrdinalIgnoreCase))
            .OrderBy(c => c.ConfigKey)
            .ToList();
    }

    public async Task<List<SdkConfig>> GetAllConfigsAsync(CancellationToken cancellationToken = default)
    {
        await EnsureCacheAsync(cancellationToken);
        // Sorted again in memory because enumerating a dictionary's values does not promise the
        // SQL ORDER BY order.
        return _cache!.Values.OrderBy(c => c.ModuleName).ThenBy(c => c.ConfigKey).ToList();
    }

    private async Task<List<SdkConfig>> FetchAllFromDbAsync(CancellationToken ct)
    {
        // GetDatabaseName<SdkConfigs>() takes the database from the entity's metadata, so every
        // method here connects to the same database.
        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<SdkConfigs>());

        if (!await TableExistsAsync(connection))
        {
            // Logging instead of throwing makes a missing table produce empty reads rather than
            // failures.
            _logger.LogWarning("{Message}", MissingTableMessage);
            return new List<SdkConfig>();
        }

        // Each column is aliased by nameof to an SdkConfigs property name, so Dapper maps columns
        // to properties by name, and renaming a property changes its alias too.
        var sql = $@"
SELECT
    {ConfigColumns.ConfigKey} AS {nameof(SdkConfigs.config_key)},
    {ConfigColumns.ConfigValue} AS {nameof(SdkConfigs.config_value)},
    {ConfigColumns.ConfigType} AS {nameof(SdkConfigs.config_type)},
    {ConfigColumns.ModuleName} AS {nameof(SdkConfigs.module_name)},
    {ConfigColumns.ModifiedDate} AS {nameof(SdkConfigs.modified_date)}
FROM {TableMetadataExtensions.GetTableName<SdkConfigs>()}
ORDER BY {ConfigColumns.ModuleName}, {ConfigColumns.ConfigKey}";

        var entities = await connection.QueryAsync<SdkConfigs>(sql);
        return entities.Select(MapToSdkConfig).ToList();
    }

    public async Task SetConfigAsync(SdkConfig config, bool skipValidation = false, CancellationToken cancellationToken = default)
    {
        // Null config and blank key are rejected before validation runs or a connection opens.
        if (config is null) throw new ArgumentNullException(nameof(config));
        if (string.IsNullOrWhiteSpace(config.ConfigKey))
            throw new ArgumentException("Config key cannot be null or empty", nameof(config));

        // With skipValidation true, neither the metadata lookup nor the validator runs, and no
        // missing-metadata warning is logged.
        if (!skipValidation)
        {
            // Validate config value against its typed metadata before writing
            ConfigMetadata? metadata;
            // A key with no registered metadata is still written, only without validation; the
            // else branch's warning is the only record of this.
            ConfigRegistry.ByKey.TryGetValue(config.ConfigKey, out metadata);
            if (metadata is not null)
            {
                _logger.LogDebug(
                    "Validating config '{ConfigKey}' (type={Type}, value='{Value}')",
                    config.ConfigKey, metadata.Type, config.ConfigValue);

                var result = ConfigValidator.Validate(config, metadata);
                if (!result.IsValid)
                {
                    _logger.LogWarning(
                        "Validation failed for '{ConfigKey}': {Error}",
                        config.ConfigKey, result.ErrorMessage);
                    // When the validator supplies no message, the fallback text names the key.
                    throw new ConfigurationException(
                        result.ErrorMessage ?? $"Validation failed for '{config.ConfigKey}'");
                }
            }
            else
            {
                _logger.LogWarning(
                    "No metadata found for config key '{ConfigKey}', skipping validation",
                    config.ConfigKey);
            }
        }

        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<SdkConfigs>());

        // Unlike reads, a write to a missing table throws, because the value would have nowhere to
        // be stored.
        if (!await TableExistsAsync(connection))
            throw new ConfigurationException(MissingTableMessage);

        // Under Serializable, the count check and the write run as one isolated unit, so two
        // writers of the same key cannot both commit after seeing zero rows.
        using var transaction = connection.BeginTransaction(IsolationLevel.Serializable);
        try
        {
            // The ? markers are positional parameters, as ODBC uses them.
            var checkSql = $@"SELECT COUNT(*)
FROM {TableMetadataExtensions.GetTableName<SdkConfigs>()}
WHERE {ConfigColumns.ConfigKey} = ?";

            // This check uses the database's own comparison for config_key, which need not match
            // the cache's case-insensitive comparison.
            var count = await connection.QuerySingleAsync<int>(checkSql, new { config.ConfigKey }, transaction);

            if (count > 0)
            {
                var updateSql = $@"UPDATE {TableMetadataExtensions.GetTableName<SdkConfigs>()}
SET
    {ConfigColumns.ConfigValue} = ?,
    {ConfigColumns.ConfigType} = ?,
    {ConfigColumns.ModuleName} = ?,
    {ConfigColumns.ModifiedDate} = ?
WHERE {ConfigColumns.ConfigKey} = ?";

                // ModifiedDate is taken from this process's clock in UTC on every write; any
                // ModifiedDate on the passed config is ignored.
                await connection.ExecuteAsync(updateSql, new
                {
                    config.ConfigValue,
                    config.ConfigType,
                    config.ModuleName,
                    ModifiedDate = DateTime.UtcNow,
                    config.ConfigKey
                }, transaction);

                _logger.LogInformation("Updated configuration: {ConfigKey}", config.ConfigKey);
            }
            else
            {
                var insertSql = $@"INSERT INTO {TableMetadataExtensions.GetTableName<SdkConfigs>()}
(
    {ConfigColumns.ConfigKey},
    {ConfigColumns.ConfigValue},
    {ConfigColumns.ConfigType},
    {ConfigColumns.ModuleName},
    {ConfigColumns.ModifiedDate}
)
VALUES (?, ?, ?, ?, ?)";

                await connection.ExecuteAsync(insertSql, new
                {
                    config.ConfigKey,
                    config.ConfigValue,
                    config.ConfigType,
                    config.ModuleName,
                    ModifiedDate = DateTime.UtcNow
                }, transaction);

                _logger.LogInformation("Created new configuration: {ConfigKey}", config.ConfigKey);
            }

            transaction.Commit();
            // The cache is cleared only after the commit, so a failed write leaves cached reads
            // unchanged.
            InvalidateCache();
        }
        catch
        {
            // Any exception rolls back the transaction, and throw; then rethrows the original
            // exception with its stack trace.
            transaction.Rollback();
            throw;
        }
    }

    public async Task DeleteConfigAsync(string configKey, CancellationToken cancellationToken = default)
    {
        if (string.IsNullOrWhiteSpace(configKey))
            throw new ArgumentException("Config key cannot be null or empty", nameof(configKey));

        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<SdkConfigs>());
        using var transaction = connection.BeginTransaction(IsolationLevel.Serializable);

        try
        {
            var sql = $@"DELETE FROM {TableMetadataExtensions.GetTableName<SdkConfigs>()}
WHERE {ConfigColumns.ConfigKey} = ?";

            // Deleting an absent key affects zero rows and is not an error; it only produces the
            // warning below.
            var rowsDeleted = await connection.ExecuteAsync(sql, new { configKey }, transaction);
            transaction.Commit();
            // The cache is cleared even when no row was deleted.
            InvalidateCache();

            if (rowsDeleted > 0)
                _logger.LogInformation("Deleted configuration: {ConfigKey}", configKey);
            else
                _logger.LogWarning("Configuration not found for deletion: {ConfigKey}", configKey);
        }
        catch
        {
            transaction.Rollback();
            throw;
        }
    }

    public async Task<bool> ConfigExistsAsync(string configKey, CancellationToken cancellationToken = default)
    {
        if (string.IsNullOrWhiteSpace(configKey))
            throw new ArgumentException("Config key cannot be null or empty", nameof(configKey));

        await EnsureCacheAsync(cancellationToken);
        // Existence is judged from the cache, so a row added by another instance after this one
        // loaded reads as absent.
        return _cache!.ContainsKey(configKey);
    }

    /// <summary>
    /// A modified_date equal to default(DateTime), which is DateTime.MinValue, is exposed as a null
    /// ModifiedDate.
    /// </summary>
    private static SdkConfig MapToSdkConfig(SdkConfigs entity) => new()
    {
        ConfigKey = entity.config_key,
        ConfigValue = entity.config_value,
        ConfigType = entity.config_type,
        ModuleName = entity.module_name,
        ModifiedDate = entity.modified_date == default ? null : entity.modified_date
    };
}
