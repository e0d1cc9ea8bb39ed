namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Record for one row of PUB.idpmun, the municipal KPA table. Each row carries its provincial,
/// national and municipal KPA codes as text.
/// </summary>
[TableMetadata("PUB.idpmun", "exd", Description = "Municipal KPA")]
internal class Idpmun
{
    /// <summary>
    /// Cost Centre Company
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    public string description { get; set; } = string.Empty;

    /// <summary>
    /// Provincial KPA
    /// </summary>
    public string idp_provin { get; set; } = string.Empty;

    /// <summary>
    /// National KPA
    /// </summary>
    public string idp_nat { get; set; } = string.Empty;

    /// <summary>
    /// Municipal KPA
    /// </summary>
    public string idp_mun { get; set; } = string.Empty;

    /// <summary>
    /// Quoted column names for SQL; the KPA names are hyphenated, as in "idp-mun".
    /// </summary>
    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string description = "\"description\"";
        public const string idp_provin = "\"idp-provin\"";
        public const string idp_nat = "\"idp-nat\"";
        public const string idp_mun = "\"idp-mun\"";
    }
}
