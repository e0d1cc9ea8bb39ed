/*
 * Reads the parameter table of six module databases, one after another, into SiteParameterTable
 * results in a fixed order. Each read builds a SELECT that aliases that table's own column names
 * to the SiteParameterRow property names, so Dapper can map every table into the same row type. A
 * failure in one database is captured as that table's Error and the remaining tables are still
 * read; only cancellation stops the whole run.
 */
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Arc;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using Telvonex.Dalrofen.Shared.Entities.Hrs;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Entities.Promun;
using Telvonex.Dalrofen.Shared.Entities.Rec;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;

namespace Telvonex.Dalrofen.Shared.Configuration;

public sealed class SiteParameterTablesService
{
    private readonly IConnectionManager _connectionManager;

    public SiteParameterTablesService(IConnectionManager connectionManager)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
    }

    /// <summary>
    /// Each await finishes before the next table starts, so at most one connection from this method
    /// is open at a time, and the returned list is always promun, inc, exd, hrs, rec, arc.
    /// </summary>
    public async Task<IReadOnlyList<SiteParameterTable>> ReadAsync(CancellationToken cancellationToken = default)
    {
        var promun = await ReadAsync(
            "promun", "proparm",
            Select<Proparm>("\"prolabel\"", "\"provalue\"", "\"proown\"", "\"descrip\""),
            cancellationToken);

        var inc = await ReadAsync(
            "inc", "incparm",
            Select<Incparm>("\"inclabel\"", "\"incvalue\"", "\"incown\"", "\"descrip\""),
            cancellationToken);

        var exd = await ReadAsync(
            "exd", "exdparm",
            Select<Exdparm>("\"exdlabel\"", "\"exdvalue\"", "\"exdown\"", "\"descrip\""),
            cancellationToken);

        var hrs = await ReadAsync(
            "hrs", "payparm",
            Select<Payparm>("\"paylabel\"", "\"payvalue\"", "\"payown\"", "\"descrip\""),
            cancellationToken);

        var rec = await ReadAsync(
            "rec", "recparm",
            Select<Recparm>("\"reclabel\"", "\"recvalue\"", "\"recown\"", "\"descrip\""),
            cancellationToken);

        var arc = await ReadAsync(
            "arc", "arcparm",
            Select<Arcparm>("\"arclabel\"", "\"arcvalue\"", "\"arcown\"", "\"descrip\""),
            cancellationToken);

        return [promun, inc, exd, hrs, rec, arc];
    }

    /// <summary>
    /// The aliases Label, Value, Own and Description must match the SiteParameterRow property names
    /// for Dapper to fill them. T only supplies the table name through its table metadata, and rows
    /// come back sorted by the label column.
    /// </summary>
    private static string Select<T>(string label, string value, string own, string descrip) where T : class
    {
        return "SELECT " +
               $"{label} AS Label,\r\n" +
               $"       {value} AS Value,\r\n" +
               $"       {own} AS Own,\r\n" +
               $"       {descrip} AS Description\r\n" +
               $"FROM {TableMetadataExtensions.GetTableName<T>()}\r\n" +
               $"ORDER BY {label}";
    }

    private async Task<SiteParameterTable> ReadAsync(
        string database,
        string table,
        string sql,
        CancellationToken cancellationToken)
    {
        try
        {
            // The connection is disposed when this block exits, on both success and failure.
            using var connection = await _connectionManager.GetConnectionAsync(database);
            var rows = await connection.QueryAsync<SiteParameterRow>(
                new CommandDefinition(sql, cancellationToken: cancellationToken));
            return new SiteParameterTable(database, table, rows.ToList(), null);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception ex)
        {
            // Any other failure, from opening the connection or running the query, becomes an
            // unread table with the exception message and no rows.
            return new SiteParameterTable(database, table, [], ex.Message);
        }
    }
}
