using System.Data;
using System.Data.Odbc;
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Contracts.Exceptions;

namespace Telvonex.Dalrofen.Shared.Connection;

/// <summary>
/// Hands out open ODBC connections per database context (rec, inc, promun, exd, hrs, arc), after the
/// maintenance gates and with a <see cref="DatabaseSessionLimiter"/> slot that is released when the
/// connection is disposed.
/// </summary>
public sealed class ConnectionManager : IConnectionManager
{
    private readonly PromunConfiguration _configuration;
    private readonly DatabaseSessionLimiter _limiter;
    private readonly ILogger<ConnectionManager> _logger;

    public ConnectionManager(PromunConfiguration configuration, DatabaseSessionLimiter limiter, ILogger<ConnectionManager> logger)
    {
        _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        _limiter = limiter ?? throw new ArgumentNullException(nameof(limiter));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Not async up to the slot request: the limiter records its lease in the caller's async flow, so a
    /// nested GetConnectionAsync for the same database in that flow shares the slot instead of waiting for it.
    /// </summary>
    public Task<IDbConnection> GetConnectionAsync(string databaseContext)
    {
        if (!_configuration.ConnectionStrings.TryGetValue(databaseContext, out var connectionString) ||
            string.IsNullOrWhiteSpace(connectionString))
        {
            throw new DatabaseException(
                $"No connection string is configured for the '{databaseContext}' database. " +
                $"Set Promun:ConnectionStrings:{databaseContext} (admin site: /admin/connections).");
        }

        MaintenanceWindowGate.ThrowIfOpen(databaseContext);

        var maintenance = SchemaMaintenanceGate.WaitAsync(databaseContext);
        var lease = maintenance.IsCompletedSuccessfully ? _limiter.AcquireAsync(databaseContext) : null;
        return OpenAsync(databaseContext, connectionString, maintenance, lease);
    }

    private async Task<IDbConnection> OpenAsync(string databaseContext, string connectionString, Task maintenance, Task<IDisposable>? leaseTask)
    {
        await maintenance.ConfigureAwait(false);
        var lease = await (leaseTask ?? _limiter.AcquireAsync(databaseContext)).ConfigureAwait(false);
        try
        {
            var connection = await BrokerConnectRetry.OpenAsync(async () =>
            {
                var c = new OdbcConnection(connectionString);
                try
                {
                    await c.OpenAsync().ConfigureAwait(false);
                    return c;
                }
                catch
                {
                    c.Dispose();
                    throw;
                }
            }, databaseContext, _logger).ConfigureAwait(false);

            connection.Disposed += (_, _) => lease.Dispose();
            if (_configuration.EnableSqlLogging)
            {
                _logger.LogDebug("Opened '{DatabaseContext}' connection ({InUse}/{Max} sessions in use)",
                    databaseContext, _limiter.InUse(databaseContext), _limiter.MaxSessionsPerDatabase);
            }
            return connection;
        }
        catch
        {
            lease.Dispose();
            throw;
        }
    }

    public void UpdateConnectionString(string databaseContext, string connectionString)
    {
        _configuration.ConnectionStrings[databaseContext] = connectionString;
        OdbcConnection.ReleaseObjectPool();
        _logger.LogInformation("Connection string for '{DatabaseContext}' updated", databaseContext);
    }
}
