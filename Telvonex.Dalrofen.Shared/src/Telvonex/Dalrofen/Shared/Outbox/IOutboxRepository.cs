/*
 * Contract for storing outbox messages, with each call naming a database context.
 * SaveOutboxMessageAsync takes the caller's open connection and transaction, so a message can be
 * written in the same transaction as other work on that connection. The other methods take only a
 * context name and address messages by int id or by event id. The mark and reset methods move
 * messages between OutboxMessageStatus values.
 */
using System.Data;

namespace Telvonex.Dalrofen.Shared.Outbox;

public interface IOutboxRepository
{
    Task SaveOutboxMessageAsync(
        OutboxMessage message,
        IDbConnection connection,
        IDbTransaction transaction,
        string databaseContext,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// batchSize is 50 when not given.
    /// </summary>
    Task<List<OutboxMessage>> GetPendingMessagesAsync(
        string databaseContext,
        int batchSize = 50,
        CancellationToken cancellationToken = default);

    Task MarkAsProcessedAsync(
        int messageId,
        string databaseContext,
        CancellationToken cancellationToken = default);

    Task MarkAsFailedAsync(
        int messageId,
        string errorMessage,
        string databaseContext,
        CancellationToken cancellationToken = default);

    Task IncrementRetryCountAsync(
        int messageId,
        string databaseContext,
        CancellationToken cancellationToken = default);

    Task<OutboxMessage?> GetByEventIdAsync(
        string eventId,
        string databaseContext,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// status and limit are optional, defaulting to null and 100.
    /// </summary>
    Task<List<OutboxMessage>> GetAllMessagesAsync(
        string databaseContext,
        OutboxMessageStatus? status = null,
        int limit = 100,
        CancellationToken cancellationToken = default);

    Task DeleteMessageAsync(
        int messageId,
        string databaseContext,
        CancellationToken cancellationToken = default);

    Task ResetToPendingAsync(
        int messageId,
        string databaseContext,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// olderThan is optional and defaults to null.
    /// </summary>
    Task<int> DeleteProcessedMessagesAsync(
        string databaseContext,
        DateTime? olderThan = null,
        CancellationToken cancellationToken = default);
}
