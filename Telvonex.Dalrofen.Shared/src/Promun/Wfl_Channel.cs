/*
 * Maps a PUB.wfl_channel row: the wfl_channel string, name, an integer ttl, owner, the active and
 * escalate flags, and wfl_system and wfl_type text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// Workflow Channel
/// </summary>
[TableMetadata("PUB.wfl_channel", "promun", Description = "Workflow Channel")]
internal class Wfl_Channel
{
    public string wfl_channel { get; set; } = string.Empty;

    public string name { get; set; } = string.Empty;

    public int ttl { get; set; }

    public string owner { get; set; } = string.Empty;

    public bool active { get; set; }

    public string wfl_system { get; set; } = string.Empty;

    public string wfl_type { get; set; } = string.Empty;

    public bool escalate { get; set; }

    internal static class Columns
    {
        /// <summary>
        /// The wfl_ tables keep underscores in their stored column names, so each constant equals
        /// its property name. This differs from the hyphenated inc tables.
        /// </summary>
        public const string wfl_channel = """wfl_channel""";
        public const string name = """name""";
        public const string ttl = """ttl""";
        public const string owner = """owner""";
        public const string active = """active""";
        public const string wfl_system = """wfl_system""";
        public const string wfl_type = """wfl_type""";
        public const string escalate = """escalate""";
    }
}
