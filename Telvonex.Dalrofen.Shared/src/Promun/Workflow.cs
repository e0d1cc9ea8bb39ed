/*
 * Maps a PUB.workflow row with type, description and code strings and an integer level.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// Workflow Masterfile
/// </summary>
[TableMetadata("PUB.workflow", "promun", Description = "Workflow Masterfile")]
internal class Workflow
{
    public string type { get; set; } = string.Empty;

    /// <summary>
    /// level defaults to 0 when not set, and code is text even though it is named like the integer
    /// code fields elsewhere.
    /// </summary>
    public int level { get; set; }

    public string description { get; set; } = string.Empty;

    public string code { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string type = """type""";
        public const string level = """level""";
        public const string description = """description""";
        public const string code = """code""";
    }
}
