/*
 * Holds one row of PUB.outbox_messages: an event id, correlation id, event type and payload, a
 * status stored as text, timestamps, a retry counter and an optional error. The Status property
 * converts between message_status and the OutboxMessageStatus enum, so code can work with the enum
 * while the column keeps the member name.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using Telvonex.Dalrofen.Shared.Outbox;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for OutboxMessages table
    /// Stores event messages to be published asynchronously as part of the Transactional Outbox pattern.Ensures reliable, at-least-once event delivery.
    /// </summary>
    [TableMetadata("PUB.outbox_messages", "exd", Description = "Stores event messages to be published asynchronously as part of the Transactional Outbox pattern. Ensures reliable, at-least-once event delivery.")]
    internal class OutboxMessages
    {
        public int id { get; set; }

        public string event_id { get; set; } = string.Empty;

        public string correlation_id { get; set; } = string.Empty;

        public string event_type { get; set; } = string.Empty;

        public string payload { get; set; } = string.Empty;

        /// <summary>
        /// Starts as the name of the Pending member, so a new message begins in that state.
        /// </summary>
        public string message_status { get; set; } = OutboxMessageStatus.Pending.ToString();

        /// <summary>
        /// Typed view of message_status; unknown values read as Pending
        /// </summary>
        public OutboxMessageStatus Status
        {
            // Enum.TryParse here is case-sensitive, so a null status or a name differing in case
            // from a member reads as Pending. It also accepts numeric text, which parses to that
            // number as the enum value even when no member has it.
            get => Enum.TryParse<OutboxMessageStatus>(message_status, out var status) ? status : OutboxMessageStatus.Pending;
            // Stores the member name, so a value written through Status reads back as the same
            // member.
            set => message_status = value.ToString();
        }

        public DateTime created_at { get; set; }

        /// <summary>
        /// processed_at and error_message are nullable, unlike created_at, so they can stay unset.
        /// </summary>
        public DateTime? processed_at { get; set; }

        /// <summary>
        /// retry_count starts at zero on a new instance.
        /// </summary>
        public int retry_count { get; set; }

        public string? error_message { get; set; }


        /// <summary>
        /// Unlike the other entities, this Columns class is public, and its names are plain
        /// snake_case with no quote characters.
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
    }
}
