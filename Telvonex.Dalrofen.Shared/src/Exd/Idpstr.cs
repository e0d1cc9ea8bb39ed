namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Record for one row of PUB.idpstr, a strategy with its provincial, national and municipal KPA
/// codes, which link it to the KPA tables.
/// </summary>
[TableMetadata("PUB.idpstr", "exd", Description = "IDP Stategy File")]
internal class Idpstr
{
    /// <summary>
    /// Cost Centre Company
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Strategy Number
    /// </summary>
    public int idp_strategy { get; set; }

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
    /// Quoted column names for SQL, with hyphens in place of underscores.
    /// </summary>
    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string idp_strategy = "\"idp-strategy\"";
        public const string description = "\"description\"";
        public const string idp_provin = "\"idp-provin\"";
        public const string idp_nat = "\"idp-nat\"";
        public const string idp_mun = "\"idp-mun\"";
    }
}
