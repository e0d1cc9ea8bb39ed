using System;
using Telvonex.Dalrofen.Shared.Outbox;
using META = Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Rec
{
    /// <summary>
    /// Outbox table in the rec schema. Unlike the other rec tables, its column constants are
    /// unquoted because the names have no hyphens.
    /// </summary>
    [META.TableMetadata("PUB.outbox_messages", "rec",
        Description = "Stores event messages to be published asynchronously as part of the Transactional Outbox pattern. Ensures reliable, at-least-once event delivery.")]
    internal class OutboxMessages
    {
        #region " Properties "
        /// <summary>
        /// Unique ID of the Outbox message.
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// The unique ID of the specific event instance.
        /// </summary>
        public string event_id { get; set; } = string.Empty;

        /// <summary>
        /// Tracks the trace relationship between original service requests and events.
        /// </summary>
        public string correlation_id { get; set; } = string.Empty;

        /// <summary>
        /// The string name of the event type/contract.
        /// </summary>
        public string event_type { get; set; } = string.Empty;

        /// <summary>
        /// The serialized payload of the event message.
        /// </summary>
        public string payload { get; set; } = string.Empty;

        /// <summary>
        /// The string representation of the status.
        /// </summary>
        public string message_status { get; set; } = OutboxMessageStatus.Pending.ToString();

        /// <summary>
        /// Strongly-typed enum property to safely read and write the status.
        /// Maps to the underlying column message_status; unreadable values read as Pending.
        /// </summary>
        public OutboxMessageStatus Status
        {
            // Reads message_status as the enum. Any text that does not parse as a status,
            // including an empty string, reads as Pending, so a bad stored value will make the row
            // look unsent.
            get
            {
                // Enum.TryParse also accepts numeric strings, so "1" parses to whichever member
                // has value 1.
                if (Enum.TryParse<OutboxMessageStatus>(message_status, out var s))
                    return s;

                return OutboxMessageStatus.Pending;
            }
            // Writes the enum name as text, so renaming an enum member breaks rows already stored
            // under the old name.
            set => message_status = value.ToString();
        }

        /// <summary>
        /// Timestamp when the event was raised.
        /// </summary>
        public DateTime created_at { get; set; }

        /// <summary>
        /// Timestamp when background publishing succeeded.
        /// </summary>
        public DateTime? processed_at { get; set; }

        /// <summary>
        /// Number of background retry attempts.
        /// </summary>
        public int retry_count { get; set; }

        /// <summary>
        /// Error detail if background execution failed.
        /// </summary>
        public string? error_message { get; set; }
        #endregion

        #region " Columns constants "
        /// <summary>
        /// Public, unlike the other tables' Columns classes.
        /// </summary>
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
        #endregion
    }
}
