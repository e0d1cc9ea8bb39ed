/*
 * Maps PUB.csrpdesc rows, pairing a text product code, the only key, with its description; both
 * strings start empty on a new instance.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrpdesc", "hrs", Description = "Product Description File")]
internal class Csrpdesc
{
    public string pcode { get; set; } = string.Empty;
    public string pdesc { get; set; } = string.Empty;

    internal static class Columns
    {
        // Primary Keys
        public const string pcode = "\"pcode\"";
        // Non-Primary Key Columns
        public const string pdesc = "\"pdesc\"";
    }
}
