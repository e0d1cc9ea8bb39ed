/*
 * Holds one row of the PUB.munyda table. Six string columns (amt, basic, no_accts, units,
 * est_units, est_amt) hold semicolon-separated lists. Each is paired with a read-only property
 * that parses it again into a List on every read, using the same rules as Muntmf: split on ';',
 * empty entries dropped, blank or "?" entries read as 0, and unparseable entries read as 0. The
 * decimal lists use the invariant culture, while no_acctsValues parses integers. Columns maps each
 * property to its quoted, hyphenated column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Debtors YTD Debit Analysis File. (YTD wrkmun050 File)
/// </summary>
[TableMetadata("PUB.munyda", "inc", Description = @"Debtors YTD Debit Analysis File. (YTD wrkmun050 File)")]
internal class Munyda
{

    public string amt { get; set; } = string.Empty;

    public string basic { get; set; } = string.Empty;

    public int cons_code { get; set; } = 0;

    public int dept { get; set; } = 0;

    /// <summary>
    /// excess and subs_amt are single decimals, unlike the list-valued string columns beside them.
    /// </summary>
    public decimal excess { get; set; } = 0m;

    public string no_accts { get; set; } = string.Empty;

    public int tarif { get; set; } = 0;

    public int type { get; set; } = 0;

    public string units { get; set; } = string.Empty;

    public System.DateTime tr_date { get; set; } = System.DateTime.MinValue;

    public int company { get; set; } = 0;

    public decimal subs_amt { get; set; } = 0m;

    public string est_units { get; set; } = string.Empty;

    public string est_amt { get; set; } = string.Empty;

    /// <summary>
    /// For amt "100.00;?;;250.5" the result is [100.00, 0, 250.5]. The "?" keeps its slot as 0,
    /// while the empty entry between the semicolons is removed.
    /// </summary>
    public List<decimal> amtValues => !string.IsNullOrEmpty(amt) ? 
        amt.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();

    /// <summary>
    /// basic is parsed with the amt rule; each read returns a new list, so edits to it are not
    /// saved back to basic.
    /// </summary>
    public List<decimal> basicValues => !string.IsNullOrEmpty(basic) ? 
        basic.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();
    
    /// <summary>
    /// int.TryParse here uses the current culture and the default integer style, so only
    /// whole-number entries survive; "3;4.0" gives [3, 0].
    /// </summary>
    public List<int> no_acctsValues => !string.IsNullOrEmpty(no_accts) ? 
        no_accts.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var value) ? value : 0).ToList() : new List<int>();
    
    /// <summary>
    /// units, est_units, amt and est_amt are each parsed on their own, so nothing checks that
    /// related lists have the same length.
    /// </summary>
    public List<decimal> unitsValues => !string.IsNullOrEmpty(units) ? 
        units.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();
    
    public List<decimal> est_unitsValues => !string.IsNullOrEmpty(est_units) ? 
        est_units.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();
    
    public List<decimal> est_amtValues => !string.IsNullOrEmpty(est_amt) ? 
        est_amt.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();

    /// <summary>
    /// Quoted, hyphenated column names. tr_date is listed last here though declared earlier among
    /// the properties; this has no effect, since each constant is used by name.
    /// </summary>
    internal static class Columns
    {
        public const string amt = "\"amt\"";

        public const string basic = "\"basic\"";

        public const string cons_code = "\"cons-code\"";

        public const string dept = "\"dept\"";

        public const string excess = "\"excess\"";

        public const string no_accts = "\"no-accts\"";

        public const string tarif = "\"tarif\"";

        public const string type = "\"type\"";

        public const string units = "\"units\"";

        public const string company = "\"company\"";

        public const string subs_amt = "\"subs-amt\"";

        public const string est_units = "\"est-units\"";

        public const string est_amt = "\"est-amt\"";

        public const string tr_date = "\"tr-date\"";
    }
}
