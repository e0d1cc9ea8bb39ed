/*
 * Reads purchase order headers and lines with Dapper and totals line amounts. Every method opens
 * its own connection, found from the database name of the entity class, and disposes it when done.
 * Header and line queries filter on order number and order type. The two total methods share one
 * summing helper that differs only in the column it adds up.
 */
using Dapper;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Modules.Creditors.Persistence;

/// <summary>
/// Purchase order headers (cmmamf) and lines (cmmdcf).
/// </summary>
internal class PurchaseOrderRepository : IPurchaseOrderRepository
{
    /// <summary>
    /// Supplies a connection for a given database name; it is never null once the constructor
    /// returns.
    /// </summary>
    private readonly IConnectionManager _connectionManager;

    public PurchaseOrderRepository(IConnectionManager connectionManager)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
    }

    public async Task<PurchaseOrder?> GetPurchaseOrderAsync(int orderNumber, string orderType, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Cmmamf>());
        // The ? markers are positional, so the anonymous object's property order must stay the
        // same as the WHERE clause order: order number first, then type.
        var sql = $"""
            SELECT "order-no" AS OrderNumber, "ord-type" AS OrderType, "supplier" AS SupplierAccount, "br-code" AS BranchCode,
                   "inv-status" AS InvoiceStatus, "auth-code" AS AuthorisationCode, "printed" AS IsPrinted
            FROM {TableMetadataExtensions.GetTableName<Cmmamf>()}
            WHERE "order-no" = ? AND "ord-type" = ?
            """;
        // Returns null when no header row matches both the number and the type.
        return await connection.QueryFirstOrDefaultAsync<PurchaseOrder>(sql, new { OrderNumber = orderNumber, OrderType = orderType });
    }

    public async Task<List<PurchaseOrderLine>> GetPurchaseOrderDetailsAsync(int orderNumber, string orderType, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Cmmdcf>());
        // Lines come back in "seq-no" order, so list position follows the stored sequence.
        var sql = $"""
            SELECT "orig-amt" AS OriginalAmount, "inv-amt" AS InvoicedAmount, "qty" AS Quantity, "inv-qty" AS InvoicedQuantity,
                   "gl-acct" AS AllocationNumber, "descrip" AS Description, "fund" AS Fund, "function" AS Function,
                   "nitem" AS Item, "nproject" AS Project, "region" AS Region, "ncosting" AS Costing
            FROM {TableMetadataExtensions.GetTableName<Cmmdcf>()}
            WHERE "order-no" = ? AND "ord-type" = ?
            ORDER BY "seq-no"
            """;
        var lines = await connection.QueryAsync<PurchaseOrderLine>(sql, new { OrderNumber = orderNumber, OrderType = orderType });
        return lines.ToList();
    }

    public Task<decimal> GetTotalInvoicedAmountAsync(int orderNumber, string orderType, CancellationToken cancellationToken = default)
        => SumLinesAsync("inv-amt", orderNumber, orderType);

    public Task<decimal> GetTotalOrderAmountAsync(int orderNumber, string orderType, CancellationToken cancellationToken = default)
        => SumLinesAsync("orig-amt", orderNumber, orderType);

    /// <summary>
    /// The column name is written into the SQL text as a quoted identifier, so it must be one of
    /// the fixed names the two callers pass. COALESCE turns the null SUM of an order with no lines
    /// into 0.
    /// </summary>
    private async Task<decimal> SumLinesAsync(string column, int orderNumber, string orderType)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Cmmdcf>());
        return await connection.QueryFirstOrDefaultAsync<decimal>(
            $"SELECT COALESCE(SUM(\"{column}\"), 0) FROM {TableMetadataExtensions.GetTableName<Cmmdcf>()} WHERE \"order-no\" = ? AND \"ord-type\" = ?",
            new { OrderNumber = orderNumber, OrderType = orderType });
    }
}
