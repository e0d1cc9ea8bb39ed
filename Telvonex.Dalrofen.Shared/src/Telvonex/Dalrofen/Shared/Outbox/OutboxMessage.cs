/*
 * Carries one outbox event between OutboxRepository and its callers. On save the repository fills
 * Id, and fills CreatedAt when it was left at default; the status fields change as delivery
 * succeeds or fails.
 */
namespace Telvonex.Dalrofen.Shared.Outbox;

/// <summary>A row of PUB.outbox_messages (the per-database OutboxMessages tables).</summary>
public class OutboxMessage
{
    public int Id { get; set; }
    public string EventId { get; set; } = string.Empty;
    public string CorrelationId { get; set; } = string.Empty;
    public string EventType { get; set; } = string.Empty;
    public string Payload { get; set; } = string.Empty;
    public OutboxMessageStatus Status { get; set; } = OutboxMessageStatus.Pending;
    public DateTime CreatedAt { get; set; }
    public DateTime? ProcessedAt { get; set; }
    public int RetryCount { get; set; }
    public string? ErrorMessage { get; set; }
}
