/*
 * Reads one account's attorney transaction rows from the Munatt table and maps each row into an
 * AttorneyRecord. The database and table names both come from the Munatt metadata. A connection is
 * opened for each call, and the rows are copied into a list before that connection is disposed, so
 * callers get fully loaded records.
 */
using Dapper;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Metadata;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Persistence;

/// <summary>
/// Implementation of attorney repository operations.
/// </summary>
internal class AttorneyRepository : IAttorneyRepository
{
    private readonly IConnectionManager _connectionManager;
    private readonly ILogger<AttorneyRepository> _logger;

    public AttorneyRepository(
        IConnectionManager connectionManager,
        ILogger<AttorneyRepository> logger)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <inheritdoc />
    public async Task<List<AttorneyRecord>> GetAttorneyHistoryAsync(decimal accountNumber, 
        CancellationToken cancellationToken = default)
    {
        // The using declaration disposes the connection at method end, and the ToList below runs
        // before that, so every row is read while the connection is still open.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Munatt>());

        // Hyphenated column names get underscore aliases so Dapper can match them to Munatt
        // property names. The SUBSTRING calls cap the text columns at 20, 6, 30 and 8 characters.
        // Rows come newest date first, then highest sequence number within the same date.
        var sql = $@"SELECT
    ""acc"" AS acc,
    ""tr-date"" AS tr_date,
    SUBSTRING(""ref"", 1, 20) AS ref,
    ""amt"" AS amt,
    ""vat-amt"" AS vat_amt,
    ""bmf-type"" AS bmf_type,
    ""dt"" AS dt,
    SUBSTRING(""evt"", 1, 6) AS evt,
    SUBSTRING(""id-no"", 1, 30) AS id_no,
    SUBSTRING(""code"", 1, 8) AS code,
    ""seq-no"" AS seq_no,
    ""tr-no"" AS tr_no,
    ""company"" AS company
FROM {TableMetadataExtensions.GetTableName<Munatt>()}
WHERE ""acc"" = ?
ORDER BY ""tr-date"" DESC, ""seq-no"" DESC";

        _logger.LogDebug("Getting attorney history for account: {AccountNumber}", accountNumber);

        // The account number is sent as the only parameter and fills the single ? placeholder.
        var results = await connection.QueryAsync<Munatt>(sql, new { AccountNumber = accountNumber});

        return results.Select(r => new AttorneyRecord
        {
            AccountNumber = r.acc,
            Date = r.tr_date,
            Reference = r.@ref,
            Amount = r.amt,
            VatAmount = r.vat_amt,
            BalanceType = r.bmf_type,
            DataType = r.dt,
            Event = r.evt,
            IdNumber = r.id_no,
            Code = r.code,
            SequenceNumber = r.seq_no,
            TransactionNumber = r.tr_no,
            Company = r.company
        }).ToList();
    }
}
