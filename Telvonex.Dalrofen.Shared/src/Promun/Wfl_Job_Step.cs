/*
 * Maps a PUB.wfl_job_step row that carries the same wfl_channel and job_no fields as Wfl_Job, plus
 * an integer step. It records that step's status, message, usercode, ttl, date, time, notes and
 * document with doc type.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// Job Step
/// </summary>
[TableMetadata("PUB.wfl_job_step", "promun", Description = "Job Step")]
internal class Wfl_Job_Step
{
    public string wfl_channel { get; set; } = string.Empty;

    public int job_no { get; set; }

    /// <summary>
    /// step, ttl, usercode, step_status and step_message have the same names and types as in
    /// Wfl_Step, so the two types line up on those fields.
    /// </summary>
    public int step { get; set; }

    public string step_status { get; set; } = string.Empty;

    public string step_message { get; set; } = string.Empty;

    public string usercode { get; set; } = string.Empty;

    public int ttl { get; set; }

    public System.DateTime step_date { get; set; } = System.DateTime.MinValue;

    /// <summary>
    /// step_time is text and step_date defaults to MinValue, the same date and time split used in
    /// Wfl_Job.
    /// </summary>
    public string step_time { get; set; } = string.Empty;

    public string step_notes { get; set; } = string.Empty;

    public string step_document { get; set; } = string.Empty;

    public string step_doc_type { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string wfl_channel = """wfl_channel""";
        public const string job_no = """job_no""";
        public const string step = """step""";
        public const string step_status = """step_status""";
        public const string step_message = """step_message""";
        public const string usercode = """usercode""";
        public const string ttl = """ttl""";
        public const string step_date = """step_date""";
        public const string step_time = """step_time""";
        public const string step_notes = """step_notes""";
        public const string step_document = """step_document""";
        public const string step_doc_type = """step_doc_type""";
    }
}
