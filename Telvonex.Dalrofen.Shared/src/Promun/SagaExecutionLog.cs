/*
 * Maps one row of PUB.saga_execution_log: a saga id, type, correlation id, status, current step, a
 * text payload, a retry count, and created and updated times. Columns gives the quoted SQL column
 * names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.saga_execution_log", "promun", Description = "Generic log for tracking the state of Saga-pattern transactions.")]
internal class SagaExecutionLog
{
    /// <summary>
    /// Held as decimal although the trailing note marks a serial column.
    /// </summary>
    public decimal saga_id { get; set; } // serial
    public string saga_type { get; set; } = string.Empty; // varchar(50)
    public string correlation_id { get; set; } = string.Empty; // varchar(100)
    /// <summary>
    /// A new object starts as "RUNNING" until the status is assigned.
    /// </summary>
    public string saga_status { get; set; } = "RUNNING"; // varchar(30)
    public string current_step { get; set; } = string.Empty; // varchar(100)
    public string payload { get; set; } = string.Empty; // json/text
    public int retry_count { get; set; }
    /// <summary>
    /// Both timestamps take the local clock at construction, not at save. Nothing in this class
    /// refreshes updated_at.
    /// </summary>
    public DateTime created_at { get; set; } = DateTime.Now;
    public DateTime updated_at { get; set; } = DateTime.Now;

    internal static class Columns
    {
        public const string saga_id = "\"saga_id\"";
        public const string saga_type = "\"saga_type\"";
        public const string correlation_id = "\"correlation_id\"";
        public const string saga_status = "\"saga_status\"";
        public const string current_step = "\"current_step\"";
        public const string payload = "\"payload\"";
        public const string retry_count = "\"retry_count\"";
        public const string created_at = "\"created_at\"";
        public const string updated_at = "\"updated_at\"";
    }
}
