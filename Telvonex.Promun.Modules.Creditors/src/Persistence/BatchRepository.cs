/*
 * GetNextBatchNumberAsync reads and advances a counter row. BatchNumberExistsInLedgersAsync checks
 * a number against the six tables that share the batch range. The remaining methods create, read,
 * update and re-total a header by its batch number. Each method opens its own connection, taken
 * from the database in the relevant entity's TableMetadata.
 */
using Dapper;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using Telvonex.Dalrofen.Shared.Entities.Promun;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Modules.Creditors.Persistence;

/// <summary>
/// Batch headers in crdtcf; batch numbers come from the probcf control row of source "CRD".
/// </summary>
internal class BatchRepository : IBatchRepository
{
    /// <summary>
    /// Selects the counter row together with Company below.
    /// </summary>
    private const string BatchNumberSource = "CRD";
    /// <summary>
    /// The counter always uses company 1, whatever company a batch header carries.
    /// </summary>
    private const int Company = 1;

    private readonly IConnectionManager _connectionManager;

    public BatchRepository(IConnectionManager connectionManager)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
    }

    public async Task<int> GetNextBatchNumberAsync(CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Probcf>());
        var table = TableMetadataExtensions.GetTableName<Probcf>();

        // probcf holds the last number issued per source and company.
        var last = await connection.QueryFirstOrDefaultAsync<int?>(
            $"SELECT \"batch-no\" FROM {table} WHERE \"source\" = ? AND \"company\" = ?",
            new { Source = BatchNumberSource, Company });
        // With no counter row yet the result is batch 1; a stored 117 yields 118.
        var next = (last ?? 0) + 1;

        // Creates the counter row on first use and overwrites it afterwards. Both statements take
        // batch-no, source and company in that order, so one parameter object fits either.
        var sql = last == null
            ? $"INSERT INTO {table} (\"batch-no\", \"source\", \"company\") VALUES (?, ?, ?)"
            : $"UPDATE {table} SET \"batch-no\" = ? WHERE \"source\" = ? AND \"company\" = ?";
        await connection.ExecuteAsync(sql, new { BatchNumber = next, Source = BatchNumberSource, Company });
        return next;
    }

    /// <summary>
    /// Stops at the first table holding the number; all six counts run over the connection of
    /// crdtcf's database.
    /// </summary>
    public async Task<bool> BatchNumberExistsInLedgersAsync(int batchNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Crdtcf>());

        // The creditors capture, transaction and history files and the GL and stores batch files
        // share one batch number range.
        string[] tables =
        [
            TableMetadataExtensions.GetTableName<Crdtcf>(),
            TableMetadataExtensions.GetTableName<Crdtmf>(),
            TableMetadataExtensions.GetTableName<Crdthf>(),
            TableMetadataExtensions.GetTableName<Igltcf>(),
            TableMetadataExtensions.GetTableName<Isctcf>(),
            TableMetadataExtensions.GetTableName<Iscdcf>(),
        ];
        foreach (var table in tables)
        {
            // COUNT(*) always returns a row, with 0 when the number is unused.
            var count = await connection.QueryFirstOrDefaultAsync<int>(
                $"SELECT COUNT(*) FROM {table} WHERE \"batch-no\" = ?", new { BatchNumber = batchNumber });
            if (count > 0) return true;
        }
        return false;
    }

    /// <summary>
    /// The transaction count starts at the literal 0 and is set later by
    /// RecalculateBatchTotalsAsync; the ten placeholders match the members in order.
    /// </summary>
    public async Task CreateBatchAsync(BatchHeader batch, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Crdtcf>());
        var sql = $"""
            INSERT INTO {TableMetadataExtensions.GetTableName<Crdtcf>()}
                ("batch-no", "br-code", "type", "batch-total", "comp-total", "no-trans", "batch-status", "bank-common", "period", "batch-date", "company")
            VALUES (?, ?, ?, ?, ?, 0, ?, ?, ?, ?, ?)
            """;
        await connection.ExecuteAsync(sql, new
        {
            batch.BatchNumber,
            batch.BranchCode,
            batch.BatchType,
            batch.ManualTotal,
            batch.ComputerTotal,
            batch.BatchStatus,
            batch.CommonBankCode,
            batch.Period,
            batch.BatchDate,
            batch.Company
        });
    }

    /// <summary>
    /// Column aliases equal BatchHeader's property names so Dapper can map them; returns null when
    /// no header has the number.
    /// </summary>
    public async Task<BatchHeader?> GetBatchAsync(int batchNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Crdtcf>());
        var sql = $"""
            SELECT "company" AS Company, "batch-no" AS BatchNumber, "batch-date" AS BatchDate, "period" AS Period,
                   "br-code" AS BranchCode, "bank-common" AS CommonBankCode, "type" AS BatchType,
                   "batch-total" AS ManualTotal, "comp-total" AS ComputerTotal, "batch-status" AS BatchStatus
            FROM {TableMetadataExtensions.GetTableName<Crdtcf>()}
            WHERE "batch-no" = ?
            """;
        return await connection.QueryFirstOrDefaultAsync<BatchHeader>(sql, new { BatchNumber = batchNumber });
    }

    /// <summary>
    /// Company and the transaction count keep their stored values; the batch number only selects
    /// the row.
    /// </summary>
    public async Task UpdateBatchAsync(BatchHeader batch, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Crdtcf>());
        var sql = $"""
            UPDATE {TableMetadataExtensions.GetTableName<Crdtcf>()}
            SET "batch-date" = ?, "period" = ?, "br-code" = ?, "bank-common" = ?, "type" = ?,
                "batch-total" = ?, "comp-total" = ?, "batch-status" = ?
            WHERE "batch-no" = ?
            """;
        await connection.ExecuteAsync(sql, new
        {
            batch.BatchDate,
            batch.Period,
            batch.BranchCode,
            batch.CommonBankCode,
            batch.BatchType,
            batch.ManualTotal,
            batch.ComputerTotal,
            batch.BatchStatus,
            batch.BatchNumber
        });
    }

    /// <summary>
    /// Sums the amt column of the batch's crddcf lines into the header's comp-total and no-trans,
    /// then reads the header's own batch-total. For example, a batch-total of 1000 with lines of
    /// 400 and 550 returns (1000, 950, 50).
    /// </summary>
    public async Task<(decimal manualTotal, decimal computerTotal, decimal difference)> RecalculateBatchTotalsAsync(
        int batchNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Crdtcf>());
        var transactions = TableMetadataExtensions.GetTableName<Crddcf>();
        var headers = TableMetadataExtensions.GetTableName<Crdtcf>();

        // The computer total is the sum of the captured transaction amounts; it and the count are
        // stored on the header.
        var totals = await connection.QueryFirstAsync<(decimal Total, int Count)>(
            $"SELECT COALESCE(SUM(\"amt\"), 0), CAST(COUNT(*) AS INTEGER) FROM {transactions} WHERE \"batch-no\" = ?",
            new { BatchNumber = batchNumber });
        // The tuple above is filled by column position. COALESCE gives an empty batch a total of 0
        // with count 0, and the count is cast so it maps to int. With no header row this update
        // changes nothing.
        await connection.ExecuteAsync(
            $"UPDATE {headers} SET \"comp-total\" = ?, \"no-trans\" = ? WHERE \"batch-no\" = ?",
            new { ComputerTotal = totals.Total, NumberOfTransactions = totals.Count, BatchNumber = batchNumber });
        // A missing header reads as a manual total of 0.
        var manualTotal = await connection.QueryFirstOrDefaultAsync<decimal>(
            $"SELECT \"batch-total\" FROM {headers} WHERE \"batch-no\" = ?", new { BatchNumber = batchNumber });

        // The difference is manual minus computer, so it is positive when the header total exceeds
        // the captured lines.
        return (manualTotal, totals.Total, manualTotal - totals.Total);
    }
}
