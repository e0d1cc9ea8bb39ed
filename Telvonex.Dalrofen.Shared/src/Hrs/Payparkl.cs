/*
 * Holds one row of PUB.payparkl: a location string and its loc_descr, both defaulting to
 * string.Empty, with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.payparkl", "hrs", Description = "Parking Locations")]
    internal class Payparkl
    {
        public string location { get; set; } = string.Empty;
        public string loc_descr { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string location = "\"location\"";
            public const string loc_descr = "\"loc-descr\"";
        }
    }
}
