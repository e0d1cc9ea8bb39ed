/*
 * Maps a PUB.wfl_type row to a type string and its description, both defaulting to an empty
 * string.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// workfloe
/// </summary>
[TableMetadata("PUB.wfl_type", "promun", Description = "workfloe")]
internal class Wfl_Type
{
    public string type { get; set; } = string.Empty;

    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string type = """type""";
        public const string description = """description""";
    }
}
