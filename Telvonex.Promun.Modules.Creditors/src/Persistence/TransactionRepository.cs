/*
 * Reads and writes creditor batch transactions with Dapper, opening a connection from the
 * connection manager for each call against the database that holds crddcf. It checks whether a
 * creditor's invoice number is already in use, works out the next transaction number in a batch,
 * and inserts a captured transaction. Each method runs its own SQL with positional "?" markers, so
 * values bind in the order the parameter object lists them.
 */
using Dapper;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Modules.Creditors.Persistence;

/// <summary>
/// Captured creditor transactions in crddcf.
/// </summary>
internal class TransactionRepository : ITransactionRepository
{
    private readonly IConnectionManager _connectionManager;

    public TransactionRepository(IConnectionManager connectionManager)
    {
        // A missing connection manager fails here at construction rather than on the first query.
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
    }

    public async Task<bool> InvoiceNumberExistsAsync(decimal creditorAccount, string invoiceNumber, CancellationToken cancellationToken = default)
    {
        // Both count queries share this one connection, which is disposed when the method returns.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Crddcf>());

        // An invoice counts as used once captured in a batch (crddcf) or updated to the creditor's
        // transactions (crdtmf).
        var captured = await connection.QueryFirstOrDefaultAsync<int>(
            $"SELECT COUNT(*) FROM {TableMetadataExtensions.GetTableName<Crddcf>()} WHERE \"account\" = ? AND \"ref-no\" = ?",
            new { Account = creditorAccount, InvoiceNumber = invoiceNumber });
        // A match in the batch table returns at once, so crdtmf is queried only when crddcf has no
        // row for this account and invoice.
        if (captured > 0) return true;

        // The same invoice number is matched against "invoice-no" here but "ref-no" in crddcf.
        var updated = await connection.QueryFirstOrDefaultAsync<int>(
            $"SELECT COUNT(*) FROM {TableMetadataExtensions.GetTableName<Crdtmf>()} WHERE \"account\" = ? AND \"invoice-no\" = ?",
            new { Account = creditorAccount, InvoiceNumber = invoiceNumber });
        return updated > 0;
    }

    public async Task<int> GetNextTransactionNumberAsync(int batchNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Crddcf>());
        // Read as int? because MAX over a batch with no rows gives NULL rather than a number.
        var last = await connection.QueryFirstOrDefaultAsync<int?>(
            $"SELECT MAX(\"trans-no\") FROM {TableMetadataExtensions.GetTableName<Crddcf>()} WHERE \"batch-no\" = ?",
            new { BatchNumber = batchNumber });
        // An empty batch gives 1, and a batch whose highest "trans-no" is 7 gives 8.
        return (last ?? 0) + 1;
    }

    public async Task AddTransactionAsync(CreditorTransaction transaction, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Crddcf>());
        // The eighteen columns and the eighteen members of the parameter object below must stay in
        // the same order, since the markers are bound by position.
        var sql = $"""
            INSERT INTO {TableMetadataExtensions.GetTableName<Crddcf>()}
                ("company", "batch-no", "trans-no", "account", "ref-no", "inv-date", "date-received", "amt",
                 "ord-type", "order-no", "terms", "disc-perc", "disc-amt", "hold", "reference", "descr",
                 "authorised", "override-description")
            VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)
            """;
        // Logical columns take 1/0.
        await connection.ExecuteAsync(sql, new
        {
            transaction.Company,
            transaction.BatchNumber,
            transaction.TransactionNumber,
            transaction.CreditorAccount,
            transaction.InvoiceNumber,
            transaction.InvoiceDate,
            transaction.DateReceived,
            transaction.Amount,
            transaction.OrderType,
            transaction.OrderNumber,
            transaction.PaymentTerms,
            transaction.DiscountPercentage,
            transaction.DiscountAmount,
            Hold = transaction.IsOnHold ? 1 : 0,
            transaction.Reference,
            transaction.Description,
            Authorised = transaction.IsAuthorised ? 1 : 0,
            transaction.AuthorisationOverrideDescription
        });
    }
}
