using Telvonex.Dalrofen.Shared.Metadata;
using Telvonex.Dalrofen.Shared.Outbox;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.outbox_messages", "inc", Description = "Stores event messages to be published asynchronously as part of the Transactional Outbox pattern. Ensures reliable, at-least-once event delivery.")]
    internal class OutboxMessages
    {
        // ============================================================
        // PROPERTIES
        // Mapped from database columns to C# properties
        // ============================================================

        /// <summary>
        /// id (Type: int)
        /// Property: id
        /// Description: Unique identifier for the outbox message.
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Unique identifier of the domain event.
        /// Property: event_id
        /// </summary>
        public string event_id { get; set; } = "";

        /// <summary>
        /// Correlation identifier used to trace related events across processes.
        /// Property: correlation_id
        /// </summary>
        public string correlation_id { get; set; } = "";

        /// <summary>
        /// Type of the event represented by the message.
        /// Property: event_type
        /// </summary>
        public string event_type { get; set; } = "";

        /// <summary>
        /// Serialized JSON payload of the event.
        /// Property: payload
        /// </summary>
        public string payload { get; set; } = "";

        /// <summary>
        /// Current processing status of the outbox message. Values: Pending, Processing, Published, Failed
        /// Property: message_status
        /// </summary>
        public string message_status { get; set; } = OutboxMessageStatus.Pending.ToString();

        /// <summary>
        /// Current processing status of the outbox message. Enum representation.
        /// </summary>
        public OutboxMessageStatus Status
        {
            get
            {
                return Enum.TryParse<OutboxMessageStatus>(message_status, out var val) ? val : OutboxMessageStatus.Pending;
            }
            set
            {
                message_status = value.ToString();
            }
        }

        /// <summary>
        /// Timestamp indicating when the message was created and stored in the outbox.
        /// Property: created_at
        /// </summary>
        public DateTime created_at { get; set; }

        /// <summary>
        /// Timestamp indicating when the message was successfully processed and marked as published.
        /// Property: processed_at
        /// </summary>
        public DateTime? processed_at { get; set; }

        /// <summary>
        /// Number of times the message has been retried after a failed processing attempt.
        /// Property: retry_count
        /// </summary>
        public int retry_count { get; set; }

        /// <summary>
        /// Last error message captured during processing failure.
        /// Property: error_message
        /// </summary>
        public string? error_message { get; set; }
        
        // ============================================================
        // COLUMN NAME CONSTANTS
        // For use in Dapper Dynamic parameters and SQL queries
        // ============================================================

        public static class Columns
        {
            public const string id = "id";
            public const string event_id = "event_id";
            public const string correlation_id = "correlation_id";
            public const string event_type = "event_type";
            public const string payload = "payload";
            public const string message_status = "message_status";
            public const string created_at = "created_at";
            public const string processed_at = "processed_at";
            public const string retry_count = "retry_count";
            public const string error_message = "error_message";
        }
    }
}
