/*
 * The background service runs the module schema check after startup and stores its report in
 * SchemaValidationState, where the health check reads it. The service logs one line per database.
 * The health check turns the stored report into a Healthy or Degraded result with a summary for
 * each database, and answers Healthy until a report exists.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.Shared.Connection;

namespace Telvonex.Dalrofen.Shared.Validation;

/// <summary>Runs schema validation once at startup (unless Promun:EnableSchemaValidation is false) and keeps the report.</summary>
public sealed class SchemaValidationBackgroundService : BackgroundService
{
    private readonly IServiceProvider _services;
    private readonly SchemaValidationState _state;
    private readonly IOptions<PromunOptions> _options;
    private readonly ILogger<SchemaValidationBackgroundService> _logger;

    public SchemaValidationBackgroundService(IServiceProvider services, SchemaValidationState state,
        IOptions<PromunOptions> options, ILogger<SchemaValidationBackgroundService> logger)
    {
        _services = services;
        _state = state;
        _options = options;
        _logger = logger;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        if (!_options.Value.EnableSchemaValidation)
        {
            _logger.LogInformation("Schema validation at startup is off (Promun:EnableSchemaValidation)");
            return;
        }

        // Returns control to the host at once, so application startup does not wait for the
        // database queries below.
        await Task.Yield();
        try
        {
            // Modules and services are resolved from a scope created here and disposed when
            // validation ends.
            using var scope = _services.CreateScope();
            // Only modules that also implement IModuleSchemaRequirements are checked.
            var modules = scope.ServiceProvider.GetServices<IModule>().OfType<IModuleSchemaRequirements>().ToList();
            var report = await scope.ServiceProvider.GetRequiredService<SchemaValidationService>()
                .ValidateAsync(scope.ServiceProvider.GetRequiredService<IConnectionManager>(), modules, stoppingToken);
            // Stored before logging, so the health check reflects this run.
            _state.LastReport = report;

            foreach (var db in report.Databases)
            {
                // Unreachable databases and databases with gaps log warnings; only fully matching
                // databases log at information level.
                if (!db.IsConnected)
                    _logger.LogWarning("Schema validation: database '{Database}' unreachable: {Error}", db.DatabaseName, db.ConnectionError);
                else if (db.MissingTableCount > 0 || db.TablesWithMissingColumnsCount > 0)
                    _logger.LogWarning("Schema validation: database '{Database}' has {Missing} missing table(s) and {Partial} table(s) with missing columns; see /admin/schema",
                        db.DatabaseName, db.MissingTableCount, db.TablesWithMissingColumnsCount);
                else
                    _logger.LogInformation("Schema validation: database '{Database}' OK ({Count} tables)", db.DatabaseName, db.Tables.Count);
            }
        }
        catch (OperationCanceledException) when (stoppingToken.IsCancellationRequested)
        {
        }
        catch (Exception ex)
        {
            // Any other failure, including a cancellation not caused by shutdown, is logged and
            // leaves LastReport unchanged; validation is not retried.
            _logger.LogError(ex, "Schema validation failed");
        }
    }
}

/// <summary>/health/schema: degraded while the last schema report shows unreachable databases or missing tables/columns.</summary>
public sealed class SchemaHealthCheck : IHealthCheck
{
    private readonly SchemaValidationState _state;

    public SchemaHealthCheck(SchemaValidationState state)
    {
        _state = state;
    }

    public Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
    {
        var report = _state.LastReport;
        if (report is null)
            return Task.FromResult(HealthCheckResult.Healthy("Schema validation has not run yet"));

        // One entry per database, for example "12 tables, 1 missing, 2 with missing columns", or
        // the connection error when the database is unreachable.
        var data = report.Databases.ToDictionary(d => d.DatabaseName, d => (object)(d.IsConnected
            ? $"{d.Tables.Count} tables, {d.MissingTableCount} missing, {d.TablesWithMissingColumnsCount} with missing columns"
            : $"unreachable: {d.ConnectionError}"));

        // HasIssues alone decides between Degraded and Healthy; the timestamp uses the "u"
        // universal sortable format.
        return Task.FromResult(report.HasIssues
            ? HealthCheckResult.Degraded($"Schema issues found at {report.ValidatedAt:u}; see /admin/schema", data: data)
            : HealthCheckResult.Healthy($"Schema validated at {report.ValidatedAt:u}", data));
    }
}
