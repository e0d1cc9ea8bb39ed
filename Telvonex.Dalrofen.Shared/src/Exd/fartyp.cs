/*
 * Maps a row of PUB.fartyp to a string Type, a descrip and two bool flags, Deprec and WIP_Flag.
 * WIP_Flag is stored in the column "WIP-Flag".
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using System;
using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.fartyp", "exd", Description = "Asset Type")]
internal class Fartyp
{
    public string Type { get; set; } = string.Empty;
    public string descrip { get; set; } = string.Empty;
    public bool Deprec { get; set; }
    public bool WIP_Flag { get; set; }

    internal static class Columns
    {
        public const string Type = "\"Type\"";
        public const string descrip = "\"descrip\"";
        public const string Deprec = "\"Deprec\"";
        public const string WIP_Flag = "\"WIP-Flag\"";
    }
}
