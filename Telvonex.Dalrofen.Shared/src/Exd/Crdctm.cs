using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Maps a row of PUB.crdctm, an int co_type and its descrip. co_type has the same name and type as
/// the property on Crdapf.
/// </summary>
[TableMetadata("PUB.crdctm", "exd", Description = "Application Company Type Maste")]
internal class Crdctm
{
    public int co_type { get; set; }

    public string descrip { get; set; } = string.Empty;

    #region Column name constants
    internal static class Columns
    {
        public const string co_type = "\"co-type\"";
        public const string descrip = "\"descrip\"";
    }
    #endregion
}
