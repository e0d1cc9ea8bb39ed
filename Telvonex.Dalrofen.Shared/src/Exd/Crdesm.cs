using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Lookup table giving descriptions for Crdapf.sector.
/// </summary>
[TableMetadata("PUB.crdesm", "exd", Description = "Application Economic Sector Masterfile")]
internal class Crdesm
{
    public int sector { get; set; }

    public string descrip { get; set; } = string.Empty;

    #region Column name constants
    internal static class Columns
    {
        public const string sector = "\"sector\"";
        public const string descrip = "\"descrip\"";
    }
    #endregion
}
