/*
 * Holds one row of the PUB.mununit table, with every property given a non-null default so an
 * instance can be read straight after construction. Columns maps each property to its quoted,
 * hyphenated database column name for use in SQL text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Erf Units
/// </summary>
[TableMetadata("PUB.mununit", "inc", Description = @"Erf Units")]
internal class Mununit
{

    /// <summary>
    /// erf_id, acc and unit_id are decimals; the erf_id default 0 is an int literal that converts
    /// implicitly to 0m.
    /// </summary>
    public decimal erf_id { get; set; } = 0;

    public string st_name { get; set; } = string.Empty;

    public string st_no { get; set; } = string.Empty;

    public int site { get; set; } = 0;

    public int bldg { get; set; } = 0;

    public int nr_site { get; set; } = 0;

    public int nr_bldg { get; set; } = 0;

    public string bc_clause { get; set; } = string.Empty;

    public decimal acc { get; set; } = 0m;

    public decimal unit_id { get; set; } = 0m;

    /// <summary>
    /// bc_date, creation_date and deed_date default to DateTime.MinValue, so an unset date shows as
    /// that value, not as null.
    /// </summary>
    public System.DateTime bc_date { get; set; } = System.DateTime.MinValue;

    public int suburb { get; set; } = 0;

    public int usage { get; set; } = 0;

    /// <summary>
    /// The @ prefix is required because ref is a C# keyword; the property's actual name is still
    /// ref.
    /// </summary>
    public string @ref { get; set; } = string.Empty;

    public int zoning { get; set; } = 0;

    public System.DateTime creation_date { get; set; } = System.DateTime.MinValue;

    public decimal area { get; set; } = 0m;

    public int bc_val { get; set; } = 0;

    public System.DateTime deed_date { get; set; } = System.DateTime.MinValue;

    public decimal sale_price { get; set; } = 0m;

    public string deed_no { get; set; } = string.Empty;

    public string diagram_deed { get; set; } = string.Empty;

    public string sect_title_sch { get; set; } = string.Empty;

    /// <summary>
    /// Column names wrapped in double quotes, ready to use as SQL identifiers; the hyphens in names
    /// like erf-id make the quoting necessary.
    /// </summary>
    internal static class Columns
    {
        public const string erf_id = "\"erf-id\"";

        public const string st_name = "\"st-name\"";

        public const string st_no = "\"st-no\"";

        public const string site = "\"site\"";

        public const string bldg = "\"bldg\"";

        public const string nr_site = "\"nr-site\"";

        public const string nr_bldg = "\"nr-bldg\"";

        public const string bc_clause = "\"bc-clause\"";

        public const string acc = "\"acc\"";

        public const string unit_id = "\"unit-id\"";

        public const string bc_date = "\"bc-date\"";

        public const string suburb = "\"suburb\"";

        public const string usage = "\"usage\"";

        public const string @ref = "\"ref\"";

        public const string zoning = "\"zoning\"";

        public const string creation_date = "\"creation-date\"";

        public const string area = "\"area\"";

        public const string bc_val = "\"bc-val\"";

        public const string deed_date = "\"deed-date\"";

        public const string sale_price = "\"sale-price\"";

        public const string deed_no = "\"deed-no\"";

        public const string diagram_deed = "\"diagram-deed\"";

        public const string sect_title_sch = "\"sect-title-sch\"";
    }
}
