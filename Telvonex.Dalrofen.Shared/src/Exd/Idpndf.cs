namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Record for one row of PUB.idpndf, a notes line. Here company is text, whereas it is an int in
/// the other development-plan tables.
/// </summary>
[TableMetadata("PUB.idpndf", "exd", Description = "IDP Notes File")]
internal class Idpndf
{
    /// <summary>
    /// Cost Centre Company
    /// </summary>
    public string company { get; set; } = string.Empty;

    /// <summary>
    /// Strategy Number
    /// </summary>
    public int idp_strategy { get; set; }

    /// <summary>
    /// Activity Number
    /// </summary>
    public int idp_activity { get; set; }

    /// <summary>
    /// Project number, linking the note to a project.
    /// </summary>
    public int idp_project { get; set; }

    /// <summary>
    /// Objective
    /// </summary>
    public int idp_objective { get; set; }

    /// <summary>
    /// Effective Date
    /// </summary>
    public DateTime eff_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Description
    /// </summary>
    public string descr { get; set; } = string.Empty;

    /// <summary>
    /// Code
    /// </summary>
    public string code { get; set; } = string.Empty;

    /// <summary>
    /// Financial value in the notes line
    /// </summary>
    public decimal amt { get; set; }

    /// <summary>
    /// Period of the notes line, as an int.
    /// </summary>
    public int period { get; set; }

    /// <summary>
    /// unique identifier
    /// </summary>
    public int seq_no { get; set; }

    /// <summary>
    /// Line reference if code reflects as a cost centre
    /// </summary>
    public int idp_proline { get; set; }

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
    /// Quoted column names for SQL, with hyphens in place of underscores, such as "seq-no".
    /// </summary>
    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string idp_strategy = "\"idp-strategy\"";
        public const string idp_activity = "\"idp-activity\"";
        public const string idp_project = "\"idp-project\"";
        public const string idp_objective = "\"idp-objective\"";
        public const string eff_date = "\"eff-date\"";
        public const string descr = "\"descr\"";
        public const string code = "\"code\"";
        public const string amt = "\"amt\"";
        public const string period = "\"period\"";
        public const string seq_no = "\"seq-no\"";
        public const string idp_proline = "\"idp-proline\"";
        public const string idp_provin = "\"idp-provin\"";
        public const string idp_nat = "\"idp-nat\"";
        public const string idp_mun = "\"idp-mun\"";
    }
}
