/*
 * Maps PUB.csrprod rows: a text serial number keyed alone, and a product description.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrprod", "hrs", Description = "Product Master File")]
internal class Csrprod
{
    /// <summary>
    /// The serial number is a string, so leading zeros and letters are kept.
    /// </summary>
    public string serialno { get; set; } = string.Empty;
    public string prod_desc { get; set; } = string.Empty;

    internal static class Columns
    {
        // Primary Keys
        public const string serialno = "\"serialno\"";
        // Non-Primary Key Columns
        public const string prod_desc = "\"prod-desc\"";
    }
}
