/*
 * Maps a row of PUB.crdcbm, an int operation and its descrip. operation has the same name and type
 * as the property on Crdapf.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.crdcbm", "exd", Description = "Application Core Business Operation Masterfile")]
internal class Crdcbm
{
    public int operation { get; set; }

    public string descrip { get; set; } = string.Empty;

    #region Column name constants
    internal static class Columns
    {
        public const string operation = "\"operation\"";
        public const string descrip = "\"descrip\"";
    }
    #endregion
}
