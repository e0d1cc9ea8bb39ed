/*
 * Holds one row of the PUB.munrtdesc table as two plain properties, with Columns giving their
 * quoted database column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.munrtdesc", "inc", Description = "Debtors Rate Tariff Description File. (Rate Tarif Descriptions)")]
internal class Munrtdesc
{
    public int company { get; set; }
    public string descrip { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string descrip = "\"descrip\"";
        public const string company = "\"company\"";
    }
}
