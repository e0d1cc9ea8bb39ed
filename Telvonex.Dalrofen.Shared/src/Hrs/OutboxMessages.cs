using System;
using Telvonex.Dalrofen.Shared.Metadata;
using Telvonex.Dalrofen.Shared.Outbox;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Represents the outbox_messages table entity.
/// Stores event messages to be published asynchronously as part of the Transactional Outbox pattern.
/// Ensures reliable, at-least-once event delivery.
/// </summary>
[TableMetadata("PUB.outbox_messages", "hrs", Description = "Stores event messages to be published asynchronously as part of the Transactional Outbox pattern. Ensures reliable, at-least-once event delivery.")]
internal class OutboxMessages
{
    // ------------------------------------------------------------------------
    // Identifier
    // ------------------------------------------------------------------------

    /// <summary>
    /// Unique identifier of the outbox message.
    /// Primary key.
    /// Maps to: outbox_messages.id
    /// </summary>
    public int id { get; set; }

    // ------------------------------------------------------------------------
    // Message Metadata
    // ------------------------------------------------------------------------

    /// <summary>
    /// Unique event identifier used for idempotency and deduplication.
    /// Maps to: outbox_messages.event_id
    /// </summary>
    public string event_id { get; set; } = string.Empty;

    /// <summary>
    /// Correlates related operations or requests across services.
    /// Maps to: outbox_messages.correlation_id
    /// </summary>
    public string correlation_id { get; set; } = string.Empty;

    /// <summary>
    /// Message type or event name.
    /// Used to dispatch or identify the serialized payload during publication.
    /// Maps to: outbox_messages.event_type
    /// </summary>
    public string event_type { get; set; } = string.Empty;

    /// <summary>
    /// Serialized message body.
    /// Contains the event payload to be published.
    /// Maps to: outbox_messages.payload
    /// </summary>
    public string payload { get; set; } = string.Empty;

    // ------------------------------------------------------------------------
    // Processing State
    // ------------------------------------------------------------------------

    /// <summary>
    /// Raw lifecycle state as stored in the table.
    /// Maps to: outbox_messages.message_status
    /// </summary>
    public string message_status { get; set; } = OutboxMessageStatus.Pending.ToString();

    /// <summary>
    /// Current lifecycle state of the message.
    /// </summary>
    public OutboxMessageStatus Status
    {
        // A null, unknown or misspelt message_status reads back as Pending, so a bad value looks
        // like a message waiting to be sent rather than raising an error.
        get => Enum.TryParse<OutboxMessageStatus>(message_status, out var s) ? s : OutboxMessageStatus.Pending;
        // Writes the enum name as text, so the stored strings must match the OutboxMessageStatus
        // member names exactly or they will read back as Pending.
        set => message_status = value.ToString();
    }


    /// <summary>
    /// Timestamp when the message was inserted into the outbox.
    /// Maps to: outbox_messages.created_at
    /// </summary>
    public DateTime created_at { get; set; }

    /// <summary>
    /// Timestamp when the message was successfully published.
    /// NULL until processing completes successfully.
    /// Maps to: outbox_messages.processed_at
    /// </summary>
    public DateTime? processed_at { get; set; }

    // ------------------------------------------------------------------------
    // Retry Tracking
    // ------------------------------------------------------------------------

    /// <summary>
    /// Number of publish attempts made for this message.
    /// Maps to: outbox_messages.retry_count
    /// </summary>
    public int retry_count { get; set; }

    /// <summary>
    /// Last publish error, if any.
    /// NULL until a publish attempt fails.
    /// Maps to: outbox_messages.error_message
    /// </summary>
    public string? error_message { get; set; }

    /// <summary>
    /// Column names of the outbox_messages table.
    /// </summary>
    public static class Columns
    {
        /// <summary>
        /// Unlike the other tables, these are nameof values with no quotes, because the outbox
        /// column names have no hyphens.
        /// </summary>
        public const string id = nameof(id);
        public const string event_id = nameof(event_id);
        public const string correlation_id = nameof(correlation_id);
        public const string event_type = nameof(event_type);
        public const string payload = nameof(payload);
        /// <summary>
        /// Only message_status is a column; Status is derived from it.
        /// </summary>
        public const string message_status = nameof(message_status);
        public const string created_at = nameof(created_at);
        /// <summary>
        /// Processed_at stays null until a publish succeeds.
        /// </summary>
        public const string processed_at = nameof(processed_at);
        /// <summary>
        /// Retry_count counts publish attempts.
        /// </summary>
        public const string retry_count = nameof(retry_count);
        /// <summary>
        /// Error_message is null until an attempt fails.
        /// </summary>
        public const string error_message = nameof(error_message);
    }
}
