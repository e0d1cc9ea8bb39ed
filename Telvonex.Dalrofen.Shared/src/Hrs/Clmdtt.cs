/*
 * Holds one dependant-type row of PUB.clmdtt, a dep_type code and its description; Clmdep.dep_type
 * holds values of the same string shape.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.clmdtt", "hrs", Description = "clmdtt. (Dependant type)")]
internal class Clmdtt
{
    public string dep_type { get; set; } = string.Empty;
    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string dep_type = "\"dep-type\"";
        public const string description = "\"description\"";
    }
}
