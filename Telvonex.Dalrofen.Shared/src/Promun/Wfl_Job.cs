/*
 * Maps a PUB.wfl_job row under a wfl_channel, with an integer job_no, description, job_status and
 * job_owner text, a job_date with a separate job_time, and document and doc_type text.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// workflow job
/// </summary>
[TableMetadata("PUB.wfl_job", "promun", Description = "workflow job")]
internal class Wfl_Job
{
    public string wfl_channel { get; set; } = string.Empty;

    public string description { get; set; } = string.Empty;

    public int job_no { get; set; }

    public string job_status { get; set; } = string.Empty;

    public string job_owner { get; set; } = string.Empty;

    public System.DateTime job_date { get; set; } = System.DateTime.MinValue;

    /// <summary>
    /// job_date is a DateTime that defaults to MinValue while job_time is separate text, so the
    /// date and time of a job come from both fields.
    /// </summary>
    public string job_time { get; set; } = string.Empty;

    public string document { get; set; } = string.Empty;

    public string doc_type { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string wfl_channel = """wfl_channel""";
        public const string description = """description""";
        public const string job_no = """job_no""";
        public const string job_status = """job_status""";
        public const string job_owner = """job_owner""";
        public const string job_date = """job_date""";
        public const string job_time = """job_time""";
        public const string document = """document""";
        public const string doc_type = """doc_type""";
    }
}
