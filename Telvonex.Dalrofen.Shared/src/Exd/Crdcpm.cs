/*
 * Maps a row of PUB.crdcpm, a capacity and its descrip. Unlike the other two-column lookup classes
 * here, its key is a string rather than an int.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.crdcpm", "exd", Description = "Supply Chain Capacity File")]
internal class Crdcpm
{
    public string capacity { get; set; } = string.Empty;

    public string descrip { get; set; } = string.Empty;

    #region Column name constants
    internal static class Columns
    {
        public const string capacity = "\"capacity\"";
        public const string descrip = "\"descrip\"";
    }
    #endregion
}
