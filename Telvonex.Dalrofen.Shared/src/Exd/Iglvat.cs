/*
 * Holds one row of the PUB.iglvat VAT master, which has a type code, a description and a
 * percentage, and uses Columns to give each field its double-quoted column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglvat", "exd", Description = "Vat Master")]
internal class Iglvat
{
    public string vat_type { get; set; } = string.Empty;
    public string descrip { get; set; } = string.Empty;
    public decimal perc { get; set; }

    internal static class Columns
    {
        public const string vat_type = "\"vat-type\"";
        public const string descrip = "\"descrip\"";
        public const string perc = "\"perc\"";
    }
}
