/*
 * Reads code/name pairs for settings dropdowns and looks up exchange rates. ConfigLookupRepository
 * runs one fixed SELECT per lookup against the database and table named by that entity's metadata,
 * and QueryAsync shapes the rows into LookupItem values. CurrencyRateRepository asks the currency
 * context which rate table applies and builds a query for that table, with or without a date
 * filter. It returns the first rate found; GetExchangeRateAsync turns a missing rate into an
 * exception, while GetDailyRateAsync returns null.
 */
using Dapper;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Promun;
using Telvonex.Dalrofen.Shared.Entities.Rec;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// Reference lookups for the admin settings dropdowns: operators (rec munocf), machines (rec munmmf),
/// companies (promun procmp) and currencies (promun procur).
/// </summary>
public class ConfigLookupRepository : IConfigLookupRepository
{
    private readonly IConnectionManager _connectionManager;

    public ConfigLookupRepository(IConnectionManager connectionManager)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
    }

    /// <summary>
    /// These queries take no parameters: table and column names come from entity metadata, and rows
    /// come back sorted by code.
    /// </summary>
    public Task<List<LookupItem>> GetOperatorsAsync(CancellationToken ct = default) =>
        QueryAsync(TableMetadataExtensions.GetDatabaseName<Munocf>(),
            $"SELECT {Munocf.Columns.op_code} AS code, {Munocf.Columns.full_name} AS name FROM {TableMetadataExtensions.GetTableName<Munocf>()} ORDER BY {Munocf.Columns.op_code}", ct);

    public Task<List<LookupItem>> GetMachinesAsync(CancellationToken ct = default) =>
        QueryAsync(TableMetadataExtensions.GetDatabaseName<Munmmf>(),
            $"SELECT {Munmmf.Columns.mcno} AS code, {Munmmf.Columns.description} AS name FROM {TableMetadataExtensions.GetTableName<Munmmf>()} ORDER BY {Munmmf.Columns.mcno}", ct);

    public Task<List<LookupItem>> GetCompaniesAsync(CancellationToken ct = default) =>
        QueryAsync(TableMetadataExtensions.GetDatabaseName<Procmp>(),
            $"SELECT {Procmp.Columns.company} AS code, {Procmp.Columns.name} AS name FROM {TableMetadataExtensions.GetTableName<Procmp>()} ORDER BY {Procmp.Columns.company}", ct);

    public Task<List<LookupItem>> GetCurrenciesAsync(CancellationToken ct = default) =>
        QueryAsync(TableMetadataExtensions.GetDatabaseName<Procur>(),
            $"SELECT {Procur.Columns.cur_code} AS code, {Procur.Columns.description} AS name FROM {TableMetadataExtensions.GetTableName<Procur>()} ORDER BY {Procur.Columns.cur_code}", ct);

    private async Task<List<LookupItem>> QueryAsync(string database, string sql, CancellationToken ct)
    {
        // Each lookup opens its own connection for the named database and disposes it once the
        // list is built.
        using var connection = await _connectionManager.GetConnectionAsync(database);
        var rows = await connection.QueryAsync(new CommandDefinition(sql, cancellationToken: ct));
        // Codes and names are trimmed, rows with a blank code are dropped, and the label joins
        // both: code ' USD ' with name 'US Dollar' gives 'USD - US Dollar', and a blank name gives
        // just 'USD'. The SQL order is kept.
        return rows.Select(r => new RowReader(r))
            .Select(r => (Code: r.Str("code").Trim(), Name: r.Str("name").Trim()))
            .Where(x => x.Code.Length > 0)
            .Select(x => new LookupItem(x.Code, x.Name.Length > 0 ? $"{x.Code} - {x.Name}" : x.Code))
            .ToList();
    }
}

/// <summary>
/// Daily exchange rates from the table the site's <see cref="DebtorsCurrencyContext"/> names:
/// prorates (promun, one row per currency and date), munratess (exd, likewise) or procur (promun,
/// one current rate per currency).
/// </summary>
internal sealed class CurrencyRateRepository : ICurrencyRateRepository
{
    private readonly IConnectionManager _connectionManager;
    private readonly IDebtorsCurrencyContextProvider _currencyContext;

    public CurrencyRateRepository(IConnectionManager connectionManager, IDebtorsCurrencyContextProvider currencyContext)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _currencyContext = currencyContext ?? throw new ArgumentNullException(nameof(currencyContext));
    }

    public async Task<decimal> GetExchangeRateAsync(string currencyCode, CancellationToken ct = default)
    {
        // Passes no date, so the latest rate, or procur's current rate, is read; finding no row at
        // all ends in an exception rather than a zero rate.
        return await ReadRateAsync(currencyCode, null, ct)
            ?? throw new InvalidOperationException($"No exchange rate is loaded for {currencyCode}.");
    }

    /// <summary>
    /// The time part is dropped, so any time of day matches that day's row.
    /// </summary>
    public Task<decimal?> GetDailyRateAsync(string currencyCode, DateTime date, CancellationToken ct = default) =>
        ReadRateAsync(currencyCode, date.Date, ct);

    /// <summary>With a date: that day's rate (procur: its current rate). Without: the latest rate.</summary>
    private async Task<decimal?> ReadRateAsync(string currencyCode, DateTime? date, CancellationToken ct)
    {
        var context = await _currencyContext.GetAsync(ct);
        // Munrates maps to the exd table and Procur to promun procur with no date column; every
        // other source, Prorates included, maps to promun prorates.
        var (database, table, code, dateColumn) = context.RateSource switch
        {
            DebtorsRateSource.Munrates => (TableMetadataExtensions.GetDatabaseName<Entities.Exd.Munratess>(),
                TableMetadataExtensions.GetTableName<Entities.Exd.Munratess>(), Entities.Exd.Munratess.Columns.cur_code, Entities.Exd.Munratess.Columns.date),
            DebtorsRateSource.Procur => (TableMetadataExtensions.GetDatabaseName<Procur>(),
                TableMetadataExtensions.GetTableName<Procur>(), Procur.Columns.cur_code, (string?)null),
            _ => (TableMetadataExtensions.GetDatabaseName<Prorates>(),
                TableMetadataExtensions.GetTableName<Prorates>(), Prorates.Columns.code, Prorates.Columns.date)
        };

        // All three tables are read through a column named rate; the currency code is trimmed and
        // passed as a parameter.
        var sql = $"SELECT \"rate\" AS rate FROM {table} WHERE {code} = ?";
        object parameters = new { code = currencyCode.Trim() };
        // The parameter object lists code before date, in the order the placeholders appear.
        // Procur has no date column, so a date passed for it is ignored and its current rate is
        // read.
        if (dateColumn is not null && date is not null)
        {
            sql += $" AND {dateColumn} = ?";
            parameters = new { code = currencyCode.Trim(), date = date.Value };
        }
        else if (dateColumn is not null)
        {
            // With no date given, the newest row sorts first and is the one returned.
            sql += $" ORDER BY {dateColumn} DESC";
        }

        using var connection = await _connectionManager.GetConnectionAsync(database);
        // Returns null when no row matches.
        return await connection.QueryFirstOrDefaultAsync<decimal?>(new CommandDefinition(sql, parameters, cancellationToken: ct));
    }
}
