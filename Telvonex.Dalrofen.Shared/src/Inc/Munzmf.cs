/*
 * Holds one row of the PUB.munzmf table. plan_struct, plan_open and flat_amt are
 * semicolon-separated strings, each exposed as a List<decimal> property that parses it again on
 * every read. Null or empty input gives an empty list. Otherwise entries are split on ';' with
 * empty ones removed, blank or "?" entries become 0, and the rest are parsed with
 * NumberStyles.Number in the invariant culture, falling back to 0. Columns gives the quoted column
 * names.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Debtors Zone Masterfile. (Zoning Master File (elec and water))
/// </summary>
[TableMetadata("PUB.munzmf", "inc", Description = @"Debtors Zone Masterfile. (Zoning Master File (elec and water))")]
internal class Munzmf
{

    public int zone { get; set; } = 0;

    public string desc_eng { get; set; } = string.Empty;

    public string desc_afr { get; set; } = string.Empty;

    public string plan_struct { get; set; } = string.Empty;

    public string plan_open { get; set; } = string.Empty;

    public string flat_amt { get; set; } = string.Empty;

    /// <summary>
    /// For plan_struct "0.5;1;?" the result is [0.5, 1, 0]. A value with a currency sign such as
    /// "$5" is not allowed by NumberStyles.Number, so it also becomes 0.
    /// </summary>
    public List<decimal> plan_structValues => !string.IsNullOrEmpty(plan_struct) ? 
        plan_struct.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s => 
        string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : 
        decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();

    /// <summary>
    /// Same rule for plan_open; the plan_struct, plan_open and flat_amt lists are built separately,
    /// so their lengths can differ.
    /// </summary>
    public List<decimal> plan_openValues => !string.IsNullOrEmpty(plan_open) ? 
        plan_open.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s => 
        string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : 
        decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();

    /// <summary>
    /// flat_amt is parsed with the invariant culture's decimal separator.
    /// </summary>
    public List<decimal> flat_amtValues => !string.IsNullOrEmpty(flat_amt) ? 
        flat_amt.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
        string.IsNullOrWhiteSpace(s) || s == "?" ? 0m :
        decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();

    /// <summary>
    /// Column names in double quotes, which hyphenated names such as desc-eng need when used as SQL
    /// identifiers.
    /// </summary>
    internal static class Columns
    {
        public const string zone = "\"zone\"";

        public const string desc_eng = "\"desc-eng\"";

        public const string desc_afr = "\"desc-afr\"";

        public const string plan_struct = "\"plan-struct\"";

        public const string plan_open = "\"plan-open\"";

        public const string flat_amt = "\"flat-amt\"";
    }
}
