/*
 * Describes one row of PUB.procdc: a source table and record, the kind of change, when it happened
 * and who made it, and the old and new values, with quoted column names for SQL text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.procdc", "promun", Description = "Change Data Capture")]
internal class Procdc
{
    internal static class Columns
    {
        /// <summary>
        /// Quoting keeps these mixed-case names exactly as written, since standard SQL matches
        /// delimited identifiers case-sensitively.
        /// </summary>
        public const string Id = "\"Id\"";
        public const string SourceTableName = "\"SourceTableName\"";
        public const string RecordId = "\"RecordId\"";
        public const string ChangeType = "\"ChangeType\"";
        public const string ChangeTimestamp = "\"ChangeTimestamp\"";
        public const string OldValue = "\"OldValue\"";
        public const string NewValue = "\"NewValue\"";
        public const string ChangedBy = "\"ChangedBy\"";
    }

    public int Id { get; set; }
    public string SourceTableName { get; set; } = string.Empty;
    public string RecordId { get; set; } = string.Empty;
    public string ChangeType { get; set; } = string.Empty;
    public DateTime ChangeTimestamp { get; set; } = DateTime.MinValue;
    public string OldValue { get; set; } = string.Empty;
    public string NewValue { get; set; } = string.Empty;
    public string ChangedBy { get; set; } = string.Empty;
}
