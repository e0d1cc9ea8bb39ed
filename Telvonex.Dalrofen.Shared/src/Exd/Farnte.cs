/*
 * Maps one row of PUB.farnte, an integer notecode with its notetext; Columns gives each name in
 * double quotes for query text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farnte", "exd", Description = "List Of Possible Comments Regarding Assest")]
internal class Farnte
{
    public int notecode { get; set; }
    public string notetext { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string notecode = "\"notecode\"";
        public const string notetext = "\"notetext\"";
    }
}
