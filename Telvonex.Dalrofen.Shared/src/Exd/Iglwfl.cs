/*
 * Holds one PUB.iglwfl workflow row made up of a user code, a description and a workflow code. The
 * UserCode column name keeps its mixed case inside its double quotes.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglwfl", "exd", Description = "GL Workflow")]
internal class Iglwfl
{
    public string UserCode { get; set; } = string.Empty;
    public string description { get; set; } = string.Empty;
    public string wflcode { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string UserCode = "\"UserCode\"";
        public const string description = "\"description\"";
        public const string wflcode = "\"wflcode\"";
    }
}
