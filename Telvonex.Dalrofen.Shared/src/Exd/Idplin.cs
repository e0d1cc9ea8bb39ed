namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Record for one row of PUB.idplin, a project line. fund and dept are text here, while the same
/// names are ints in other tables.
/// </summary>
[TableMetadata("PUB.idplin", "exd", Description = "IDP Project Line File")]
internal class Idplin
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
    /// Activity Number
    /// </summary>
    public int idp_activity { get; set; }

    /// <summary>
    /// Number project
    /// </summary>
    public string nproject { get; set; } = string.Empty;

    /// <summary>
    /// Number region
    /// </summary>
    public string region { get; set; } = string.Empty;

    /// <summary>
    /// Costing Code
    /// </summary>
    public string ncosting { get; set; } = string.Empty;

    /// <summary>
    /// Fund Number
    /// </summary>
    public string fund { get; set; } = string.Empty;

    /// <summary>
    /// Function number
    /// </summary>
    public string function { get; set; } = string.Empty;

    /// <summary>
    /// Function
    /// </summary>
    public string nfunction { get; set; } = string.Empty;

    /// <summary>
    /// Item number
    /// </summary>
    public string nitem { get; set; } = string.Empty;

    /// <summary>
    /// Budget Year
    /// </summary>
    public int bal_year { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    public string description { get; set; } = string.Empty;

    /// <summary>
    /// Project number
    /// </summary>
    public int idp_project { get; set; }

    /// <summary>
    /// Objective
    /// </summary>
    public int idp_objective { get; set; }

    /// <summary>
    /// GPS information
    /// </summary>
    public string idp_gps { get; set; } = string.Empty;

    /// <summary>
    /// Allocation no
    /// </summary>
    public string idp_alloc { get; set; } = string.Empty;

    /// <summary>
    /// Source of Funding
    /// </summary>
    public string source { get; set; } = string.Empty;

    /// <summary>
    /// Department
    /// </summary>
    public string dept { get; set; } = string.Empty;

    /// <summary>
    /// Operating
    /// </summary>
    public bool operating { get; set; }

    /// <summary>
    /// Captured by
    /// </summary>
    public string capt_by { get; set; } = string.Empty;

    /// <summary>
    /// Captured date
    /// </summary>
    public DateTime capt_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Dept approved by
    /// </summary>
    public string dept_approved { get; set; } = string.Empty;

    /// <summary>
    /// Idp approved by
    /// </summary>
    public string idp_approved { get; set; } = string.Empty;

    /// <summary>
    /// Dept approved date
    /// </summary>
    public DateTime dept_app_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Idp approved date
    /// </summary>
    public DateTime idp_app_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Idp Procode
    /// </summary>
    public int idp_proline { get; set; }

    /// <summary>
    /// 1 To represent internal, 2 represent External
    /// </summary>
    public int funding { get; set; }

    /// <summary>
    /// Annual Budget
    /// </summary>
    public decimal ann_budget { get; set; }

    /// <summary>
    /// Budget values separated by ';'
    /// </summary>
    public string budget { get; set; } = string.Empty;

    /// <summary>
    /// Budget amounts read from the budget string. This is computed on each get and has no matching
    /// column, so it is not stored.
    /// </summary>
    public List<decimal> budgetValues
    {
        // A new list is built on every access, so changes made to the returned list are not kept
        // in budget.
        get
        {
            // A null or empty budget gives an empty list, never null.
            if (!String.IsNullOrEmpty(budget))
            {
                // Empty entries between separators are dropped, so "10;;20" yields two values. A
                // "?" entry, a blank entry or one that fails to parse becomes zero, so "10;?;x"
                // yields 10, 0, 0 and no exception is thrown. Parsing uses the invariant culture.
                List<decimal> list = budget.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? decimal.Zero :
                        (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v) ? v : decimal.Zero))
                    .ToList();
                // The result holds as many entries as the string has non-empty parts, and its
                // length can differ from the count of ann_budget fields.
                return list;
            }
            else
                return new List<decimal>();
        }
    }

    /// <summary>
    /// Quoted number
    /// </summary>
    public decimal acc_no { get; set; }

    /// <summary>
    /// Active
    /// </summary>
    public bool active { get; set; }

    /// <summary>
    /// Annual budget for the second year; ann_budget3 to ann_budget5 follow the same pattern.
    /// </summary>
    public decimal ann_budget2 { get; set; }

    public decimal ann_budget3 { get; set; }

    public decimal ann_budget4 { get; set; }

    public decimal ann_budget5 { get; set; }

    /// <summary>
    /// Category, kept as text.
    /// </summary>
    public string category { get; set; } = string.Empty;

    /// <summary>
    /// idp_provin
    /// </summary>
    public string idp_provin { get; set; } = string.Empty;

    /// <summary>
    /// idp_nat
    /// </summary>
    public string idp_nat { get; set; } = string.Empty;

    /// <summary>
    /// idp_mun
    /// </summary>
    public string idp_mun { get; set; } = string.Empty;

    /// <summary>
    /// Adj Budget
    /// </summary>
    public decimal adj_bud { get; set; }

    /// <summary>
    /// Type
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// New Proj
    /// </summary>
    public bool new_proj { get; set; }

    /// <summary>
    /// Has Multi Year
    /// </summary>
    public bool multi_year { get; set; }

    /// <summary>
    /// Has Cash
    /// </summary>
    public bool cash { get; set; }

    /// <summary>
    /// unique identifier from generated code
    /// </summary>
    public int proj_no { get; set; }

    /// <summary>
    /// NT MTSF code
    /// </summary>
    public int idp_mtsf { get; set; }

    /// <summary>
    /// IUDF code
    /// </summary>
    public int idp_iudf { get; set; }

    /// <summary>
    /// Quoted column names for SQL. budgetValues has no entry because it is computed, not stored.
    /// </summary>
    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string idp_strategy = "\"idp-strategy\"";
        public const string idp_activity = "\"idp-activity\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string fund = "\"fund\"";
        public const string function = "\"function\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        public const string bal_year = "\"bal-year\"";
        public const string description = "\"description\"";
        public const string idp_project = "\"idp-project\"";
        public const string idp_objective = "\"idp-objective\"";
        public const string idp_gps = "\"idp-gps\"";
        public const string idp_alloc = "\"idp-alloc\"";
        public const string source = "\"source\"";
        public const string dept = "\"dept\"";
        public const string operating = "\"operating\"";
        public const string capt_by = "\"capt-by\"";
        public const string capt_date = "\"capt-date\"";
        public const string dept_approved = "\"dept-approved\"";
        public const string idp_approved = "\"idp-approved\"";
        public const string dept_app_date = "\"dept-app-date\"";
        public const string idp_app_date = "\"idp-app-date\"";
        public const string idp_proline = "\"idp-proline\"";
        public const string funding = "\"funding\"";
        public const string ann_budget = "\"ann-budget\"";
        public const string budget = "\"budget\"";
        public const string acc_no = "\"acc-no\"";
        public const string active = "\"active\"";
        public const string ann_budget2 = "\"ann-budget2\"";
        public const string ann_budget3 = "\"ann-budget3\"";
        public const string ann_budget4 = "\"ann-budget4\"";
        public const string ann_budget5 = "\"ann-budget5\"";
        public const string category = "\"category\"";
        public const string idp_provin = "\"idp-provin\"";
        public const string idp_nat = "\"idp-nat\"";
        public const string idp_mun = "\"idp-mun\"";
        public const string adj_bud = "\"adj-bud\"";
        public const string type = "\"type\"";
        public const string new_proj = "\"new-proj\"";
        public const string multi_year = "\"multi-year\"";
        public const string cash = "\"cash\"";
        public const string proj_no = "\"proj-no\"";
        public const string idp_mtsf = "\"idp-mtsf\"";
        public const string idp_iudf = "\"idp-iudf\"";
    }
}
