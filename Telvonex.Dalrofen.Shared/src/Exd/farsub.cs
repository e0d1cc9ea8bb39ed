/*
 * Maps a row of PUB.farsub to settable properties and keeps the matching quoted column names in
 * Columns. Apart from the int code and sac_code, every property is a string that defaults to
 * string.Empty. This includes names that read as amounts, such as cost and depreciation, and
 * nothing here parses or checks them. Property names replace the hyphens of the column names with
 * underscores and otherwise keep their case.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.farsub", "exd", Description = "Fixed Assets Sub-category file - used with Class")]
internal class Farsub
{
    /// <summary>
    /// code is an int in this table. Fartdf, Fartfr and others hold code as a decimal, and Farsrc
    /// holds it as a string.
    /// </summary>
    public int code { get; set; }
    public string descrip { get; set; } = string.Empty;
    /// <summary>
    /// Two naming families sit side by side: plain names such as cost_gains, and gl_suff_ names
    /// such as gl_suff_cost_gains. Each has its own column, so setting one never sets the other.
    /// </summary>
    public string gl_suff_depr { get; set; } = string.Empty;
    public int sac_code { get; set; }
    public string cost { get; set; } = string.Empty;
    public string depreciation { get; set; } = string.Empty;
    public string impairment { get; set; } = string.Empty;
    public string gl_suffix { get; set; } = string.Empty;
    public string depreciation_loss { get; set; } = string.Empty;
    public string impairment_loss { get; set; } = string.Empty;
    public string cost_gains { get; set; } = string.Empty;
    public string depreciation_gains { get; set; } = string.Empty;
    public string impairment_gains { get; set; } = string.Empty;
    public string cost_loss { get; set; } = string.Empty;
    public string gl_suff_cost_gains { get; set; } = string.Empty;
    public string gl_suff_disp_gains { get; set; } = string.Empty;
    public string gl_suff_imp_gains { get; set; } = string.Empty;
    /// <summary>
    /// FV keeps its capitals in both the property and the column, as in "gl-suff-FV-loss", and the
    /// quoted constant must match that case.
    /// </summary>
    public string gl_suff_FV_loss { get; set; } = string.Empty;
    public string gl_suff_disp_loss { get; set; } = string.Empty;
    public string gl_suff_imp_loss { get; set; } = string.Empty;
    public string gl_suff_FV_gains { get; set; } = string.Empty;
    public string disp_loss { get; set; } = string.Empty;
    public string FV_gains { get; set; } = string.Empty;
    public string disp_gains { get; set; } = string.Empty;
    public string FV_loss { get; set; } = string.Empty;

    /// <summary>
    /// The constants are the column names in double quotes, with hyphens where the properties have
    /// underscores, for example gl_suff_depr and "gl-suff-depr". Because they are quoted
    /// identifiers, case and hyphens are kept exactly as written.
    /// </summary>
    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string descrip = "\"descrip\"";
        public const string gl_suff_depr = "\"gl-suff-depr\"";
        public const string sac_code = "\"sac-code\"";
        public const string cost = "\"cost\"";
        public const string depreciation = "\"depreciation\"";
        public const string impairment = "\"impairment\"";
        public const string gl_suffix = "\"gl-suffix\"";
        public const string depreciation_loss = "\"depreciation-loss\"";
        public const string impairment_loss = "\"impairment-loss\"";
        public const string cost_gains = "\"cost-gains\"";
        public const string depreciation_gains = "\"depreciation-gains\"";
        public const string impairment_gains = "\"impairment-gains\"";
        public const string cost_loss = "\"cost-loss\"";
        public const string gl_suff_cost_gains = "\"gl-suff-cost-gains\"";
        public const string gl_suff_disp_gains = "\"gl-suff-disp-gains\"";
        public const string gl_suff_imp_gains = "\"gl-suff-imp-gains\"";
        public const string gl_suff_FV_loss = "\"gl-suff-FV-loss\"";
        public const string gl_suff_disp_loss = "\"gl-suff-disp-loss\"";
        public const string gl_suff_imp_loss = "\"gl-suff-imp-loss\"";
        public const string gl_suff_FV_gains = "\"gl-suff-FV-gains\"";
        public const string disp_loss = "\"disp-loss\"";
        public const string FV_gains = "\"FV-gains\"";
        public const string disp_gains = "\"disp-gains\"";
        public const string FV_loss = "\"FV-loss\"";
    }
}
