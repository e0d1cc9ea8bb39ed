using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Maps a two-column row of PUB.crdbtm, an int bus_type and its descrip text. bus_type has the same
/// name and type as the property on Crdapf.
/// </summary>
[TableMetadata("PUB.crdbtm", "exd", Description = "Application Business Type Masterfile")]
internal class Crdbtm
{
    public int bus_type { get; set; }

    public string descrip { get; set; } = string.Empty;

    #region Column name constants
    internal static class Columns
    {
        public const string bus_type = "\"bus-type\"";
        public const string descrip = "\"descrip\"";
    }
    #endregion
}
