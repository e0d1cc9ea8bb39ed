/*
 * Moves outbox messages through their life cycle in the database named by the context argument:
 * saved as Pending, read in id batches, then marked Processed or Failed, retried or reset, and
 * finally deleted. Saving runs on the caller's own connection and transaction, so the message
 * commits together with the caller's change. Every other method opens and disposes its own
 * connection through IConnectionManager and runs without a transaction. Reads map rows through the
 * Rec OutboxMessages entity into OutboxMessage objects.
 */
using System.Data;
using Dapper;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Outbox;

/// <summary>
/// PUB.outbox_messages in the given database context (rec, inc, exd, hrs). Columns are unquoted;
/// the status is stored as its enum name in message_status; ids are allocated as MAX(id) + 1.
/// </summary>
public class OutboxRepository : IOutboxRepository
{
    /// <summary>
    /// Resolved once, when the type is first used; one table name serves every database context.
    /// </summary>
    private static readonly string Table = TableMetadataExtensions.GetTableName<Entities.Rec.OutboxMessages>();
    /// <summary>
    /// Callers slice off the first seven characters, "SELECT ", to insert TOP n. With batchSize 50
    /// the query starts "SELECT TOP 50 id, event_id, ...".
    /// </summary>
    private const string Select =
        "SELECT id, event_id, correlation_id, event_type, payload, message_status, created_at, processed_at, retry_count, error_message";

    private readonly IConnectionManager _connectionManager;

    public OutboxRepository(IConnectionManager connectionManager)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
    }

    public async Task SaveOutboxMessageAsync(OutboxMessage message, IDbConnection connection, IDbTransaction transaction,
        string databaseContext, CancellationToken cancellationToken = default)
    {
        // Read inside the caller's transaction. On an empty table MAX returns NULL, which becomes
        // 0, so the first message gets id 1.
        var id = await connection.ExecuteScalarAsync<int?>(new CommandDefinition(
            $"SELECT MAX(id) FROM {Table}", null, transaction, cancellationToken: cancellationToken)) ?? 0;
        message.Id = id + 1;
        // Keeps a timestamp the caller set; only the DateTime default is replaced, using local
        // time.
        if (message.CreatedAt == default) message.CreatedAt = DateTime.Now;
        // Placeholders are positional, and the anonymous object's members follow the column list
        // exactly.
        await connection.ExecuteAsync(new CommandDefinition(
            $"INSERT INTO {Table} (id, event_id, correlation_id, event_type, payload, message_status, created_at, processed_at, retry_count, error_message) " +
            "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
            new
            {
                message.Id,
                message.EventId,
                message.CorrelationId,
                message.EventType,
                message.Payload,
                status = message.Status.ToString(),
                message.CreatedAt,
                message.ProcessedAt,
                message.RetryCount,
                message.ErrorMessage
            }, transaction, cancellationToken: cancellationToken));
    }

    /// <summary>
    /// Oldest first by id, at most batchSize rows, Pending only; the limit is written into the SQL
    /// text as a number.
    /// </summary>
    public Task<List<OutboxMessage>> GetPendingMessagesAsync(string databaseContext, int batchSize = 50, CancellationToken cancellationToken = default) =>
        QueryAsync(databaseContext, $"SELECT TOP {batchSize} {Select[7..]} FROM {Table} WHERE message_status = ? ORDER BY id",
            new { status = OutboxMessageStatus.Pending.ToString() }, cancellationToken);

    public Task MarkAsProcessedAsync(int messageId, string databaseContext, CancellationToken cancellationToken = default) =>
        ExecuteAsync(databaseContext, $"UPDATE {Table} SET message_status = ?, processed_at = ? WHERE id = ?",
            new { status = OutboxMessageStatus.Processed.ToString(), processedAt = DateTime.Now, messageId }, cancellationToken);

    /// <summary>
    /// Leaves retry_count and processed_at as they were; retries are counted separately through
    /// IncrementRetryCountAsync.
    /// </summary>
    public Task MarkAsFailedAsync(int messageId, string errorMessage, string databaseContext, CancellationToken cancellationToken = default) =>
        ExecuteAsync(databaseContext, $"UPDATE {Table} SET message_status = ?, error_message = ? WHERE id = ?",
            new { status = OutboxMessageStatus.Failed.ToString(), errorMessage, messageId }, cancellationToken);

    /// <summary>
    /// The increment happens inside the SQL statement, so no value is read into the application
    /// first.
    /// </summary>
    public Task IncrementRetryCountAsync(int messageId, string databaseContext, CancellationToken cancellationToken = default) =>
        ExecuteAsync(databaseContext, $"UPDATE {Table} SET retry_count = retry_count + 1 WHERE id = ?",
            new { messageId }, cancellationToken);

    /// <summary>
    /// Null when no row has that event id.
    /// </summary>
    public async Task<OutboxMessage?> GetByEventIdAsync(string eventId, string databaseContext, CancellationToken cancellationToken = default) =>
        (await QueryAsync(databaseContext, $"{Select} FROM {Table} WHERE event_id = ?", new { eventId }, cancellationToken)).FirstOrDefault();

    /// <summary>
    /// Newest first; without a status every message qualifies, up to limit rows.
    /// </summary>
    public Task<List<OutboxMessage>> GetAllMessagesAsync(string databaseContext, OutboxMessageStatus? status = null, int limit = 100,
        CancellationToken cancellationToken = default) =>
        status is null
            ? QueryAsync(databaseContext, $"SELECT TOP {limit} {Select[7..]} FROM {Table} ORDER BY id DESC", null, cancellationToken)
            : QueryAsync(databaseContext, $"SELECT TOP {limit} {Select[7..]} FROM {Table} WHERE message_status = ? ORDER BY id DESC",
                new { status = status.Value.ToString() }, cancellationToken);

    public Task DeleteMessageAsync(int messageId, string databaseContext, CancellationToken cancellationToken = default) =>
        ExecuteAsync(databaseContext, $"DELETE FROM {Table} WHERE id = ?", new { messageId }, cancellationToken);

    /// <summary>Puts a message back in the queue with a fresh retry budget.</summary>
    public Task ResetToPendingAsync(int messageId, string databaseContext, CancellationToken cancellationToken = default) =>
        ExecuteAsync(databaseContext, $"UPDATE {Table} SET message_status = ?, retry_count = 0, error_message = NULL, processed_at = NULL WHERE id = ?",
            new { status = OutboxMessageStatus.Pending.ToString(), messageId }, cancellationToken);

    /// <summary>
    /// Returns the number of rows deleted. With olderThan, only Processed rows whose processed_at
    /// is strictly earlier are removed, and rows with a NULL processed_at are kept.
    /// </summary>
    public Task<int> DeleteProcessedMessagesAsync(string databaseContext, DateTime? olderThan = null, CancellationToken cancellationToken = default) =>
        olderThan is null
            ? ExecuteAsync(databaseContext, $"DELETE FROM {Table} WHERE message_status = ?",
                new { status = OutboxMessageStatus.Processed.ToString() }, cancellationToken)
            : ExecuteAsync(databaseContext, $"DELETE FROM {Table} WHERE message_status = ? AND processed_at < ?",
                new { status = OutboxMessageStatus.Processed.ToString(), olderThan = olderThan.Value }, cancellationToken);

    /// <summary>
    /// Character columns are trimmed of surrounding spaces and NULLs become empty strings; the
    /// payload is passed through untrimmed.
    /// </summary>
    private async Task<List<OutboxMessage>> QueryAsync(string databaseContext, string sql, object? parameters, CancellationToken ct)
    {
        using var connection = await _connectionManager.GetConnectionAsync(databaseContext);
        var rows = await connection.QueryAsync<Entities.Rec.OutboxMessages>(new CommandDefinition(sql, parameters, cancellationToken: ct));
        return rows.Select(r => new OutboxMessage
        {
            Id = r.id,
            EventId = r.event_id?.Trim() ?? string.Empty,
            CorrelationId = r.correlation_id?.Trim() ?? string.Empty,
            EventType = r.event_type?.Trim() ?? string.Empty,
            Payload = r.payload ?? string.Empty,
            Status = r.Status,
            CreatedAt = r.created_at,
            ProcessedAt = r.processed_at,
            RetryCount = r.retry_count,
            ErrorMessage = r.error_message
        }).ToList();
    }

    /// <summary>
    /// Returns the affected row count, for example 0 when no row has the given id.
    /// </summary>
    private async Task<int> ExecuteAsync(string databaseContext, string sql, object parameters, CancellationToken ct)
    {
        using var connection = await _connectionManager.GetConnectionAsync(databaseContext);
        return await connection.ExecuteAsync(new CommandDefinition(sql, parameters, cancellationToken: ct));
    }
}
