/*
 * Writes allocation lines into the table of the Crdacf entity, in the database its TableMetadata
 * names. Each line is a separate INSERT over one shared connection, and the SQL text is built once
 * and reused for every line.
 */
using Dapper;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Modules.Creditors.Persistence;

/// <summary>
/// GL allocation lines of captured transactions in crdacf.
/// </summary>
internal class AllocationRepository : IAllocationRepository
{
    private readonly IConnectionManager _connectionManager;

    public AllocationRepository(IConnectionManager connectionManager)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
    }

    public async Task AddAllocationsAsync(List<CreditorAllocation> allocations, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Crdacf>());
        var sql = $"""
            INSERT INTO {TableMetadataExtensions.GetTableName<Crdacf>()}
                ("company", "batch-no", "trans-no", "seq-no", "gl-acct", "gl-amt", "qty", "description",
                 "fund", "function", "nitem", "nproject", "region", "ncosting")
            VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)
            """;
        // An empty list runs no statements, although a connection is still opened.
        foreach (var a in allocations)
        {
            // Placeholders are positional, so the members follow the column list. Quantity is cast
            // to int, which drops any fraction toward zero: 2.9 becomes 2 and -1.5 becomes -1.
            await connection.ExecuteAsync(sql, new
            {
                a.Company,
                a.BatchNumber,
                a.TransactionNumber,
                a.SequenceNumber,
                a.GeneralLedgerAccount,
                a.Amount,
                Quantity = (int)a.Quantity,
                a.Description,
                a.Fund,
                a.Function,
                a.Item,
                a.Project,
                a.Region,
                a.Costing
            });
        }
    }
}
