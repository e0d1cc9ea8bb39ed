/*
 * Maps a PUB.wfl_step row for a numbered step of a wfl_channel, with ttl, usercode, step_status
 * and step_message, and the send_mail and active flags.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// Channel Step
/// </summary>
[TableMetadata("PUB.wfl_step", "promun", Description = "Channel Step")]
internal class Wfl_Step
{
    public string wfl_channel { get; set; } = string.Empty;

    public int step { get; set; }

    public int ttl { get; set; }

    public string usercode { get; set; } = string.Empty;

    public string step_status { get; set; } = string.Empty;

    public string step_message { get; set; } = string.Empty;

    /// <summary>
    /// send_mail and active default to false, so a step built in code has both off until they are
    /// set.
    /// </summary>
    public bool send_mail { get; set; }

    public bool active { get; set; }

    internal static class Columns
    {
        public const string wfl_channel = """wfl_channel""";
        public const string step = """step""";
        public const string ttl = """ttl""";
        public const string usercode = """usercode""";
        public const string step_status = """step_status""";
        public const string step_message = """step_message""";
        public const string send_mail = """send_mail""";
        public const string active = """active""";
    }
}
