/*
 * Holds one row of the PUB.muntmf table as a mutable record, tagged through TableMetadata with
 * that table name. Every property starts from a non-null default (0, 0m, string.Empty or
 * DateTime.MinValue), so a newly built instance can be read without null checks. Several string
 * columns carry semicolon-separated lists. For each of these, a read-only property parses the
 * string again into a typed list on every read. The nested Columns class gives the quoted database
 * column name for each stored property, since the database spells them with hyphens where the C#
 * names use underscores.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Debtors Tarif Masterfile. (Tarif Master File)
/// </summary>
[TableMetadata("PUB.muntmf", "inc", Description = @"Debtors Tarif Masterfile. (Tarif Master File)")]
internal class Muntmf
{

    public int type { get; set; } = 0;

    public int tarif { get; set; } = 0;

    public int bmf_type { get; set; } = 0;

    public int dt { get; set; } = 0;

    /// <summary>
    /// basic, rate, range, assess, other_a, other_b, other_c, rt_vat_perc and factor hold raw
    /// semicolon-separated text. Set these, not the derived *Values lists, which are rebuilt from
    /// them on each read and never written back.
    /// </summary>
    public string basic { get; set; } = string.Empty;

    public string rate { get; set; } = string.Empty;

    public string range { get; set; } = string.Empty;

    public string descrip { get; set; } = string.Empty;

    public string freq { get; set; } = string.Empty;

    public decimal min_amt { get; set; } = 0m;

    public decimal surcharge { get; set; } = 0m;

    public int stat_seq { get; set; } = 0;

    public string assess { get; set; } = string.Empty;

    public string other_a { get; set; } = string.Empty;

    public string other_b { get; set; } = string.Empty;

    public string other_c { get; set; } = string.Empty;

    public decimal avl_amt { get; set; } = 0m;

    public string rate_desc { get; set; } = string.Empty;

    public decimal prv_vat_pcnt { get; set; } = 0m;

    public decimal vat_pcnt { get; set; } = 0m;

    /// <summary>
    /// vat_date defaults to DateTime.MinValue rather than null, so code that tests for an unset
    /// date has to compare against that value.
    /// </summary>
    public System.DateTime vat_date { get; set; } = System.DateTime.MinValue;

    public int first_month { get; set; } = 0;

    public string ivote { get; set; } = string.Empty;

    public string dvote { get; set; } = string.Empty;

    public string src_flag { get; set; } = string.Empty;

    public string rt_ivote { get; set; } = string.Empty;

    public string rt_vat_perc { get; set; } = string.Empty;

    public string factor { get; set; } = string.Empty;

    public string rt_rebvote { get; set; } = string.Empty;

    public string prog { get; set; } = string.Empty;

    public string resol { get; set; } = string.Empty;

    public decimal sa_rebamt { get; set; } = 0m;

    public string sa_rebvote { get; set; } = string.Empty;

    public string sa_amttype { get; set; } = string.Empty;

    public int sa_rebdt { get; set; } = 0;

    /// <summary>
    /// tr_date has the same DateTime.MinValue default as vat_date.
    /// </summary>
    public System.DateTime tr_date { get; set; } = System.DateTime.MinValue;

    public int est_dt { get; set; } = 0;

    public int link { get; set; } = 0;

    public int master { get; set; } = 0;

    public int category { get; set; } = 0;

    public int sub_cat { get; set; } = 0;

    public string gl_acct_no { get; set; } = string.Empty;

    public string sa_reb_gl_acct_no { get; set; } = string.Empty;

    public string rt_reb_gl_acct_no { get; set; } = string.Empty;

    public string rt_gl_acct_no { get; set; } = string.Empty;

    public string tar_status { get; set; } = string.Empty;

    public string ward { get; set; } = string.Empty;


    /// <summary>
    /// Builds a new list each time it is read. A null or empty basic gives an empty list. Otherwise
    /// the string is split on ';' with empty entries removed, and each whitespace-only or "?" entry
    /// becomes 0. The rest go through decimal.TryParse with NumberStyles.Number and the invariant
    /// culture, falling back to 0 on failure. For example "12.5;?;abc;1,000" yields [12.5, 0, 0,
    /// 1000], with the comma read as a thousands separator. Because "1;;2" drops the empty entry
    /// and yields [1, 2], positions can shift relative to other list columns.
    /// </summary>
    public List<decimal> basicValues => !string.IsNullOrEmpty(basic) ? 
        basic.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
        string.IsNullOrWhiteSpace(s) || s == "?" ? 0m :
        decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();

    /// <summary>
    /// Same rule as basicValues, applied to rate. Parsing uses the invariant culture, so "1.5"
    /// reads the same on every host.
    /// </summary>
    public List<decimal> rateValues => !string.IsNullOrEmpty(rate) ? 
        rate.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
        string.IsNullOrWhiteSpace(s) || s == "?" ? 0m :
        decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();
    
    /// <summary>
    /// Uses the same split and "?" rule but parses with int.TryParse, which applies the default
    /// integer style and the current culture. Entries such as "2.5" or "1,000" therefore come back
    /// as 0 rather than being rounded or grouped; "5;10;2.5" gives [5, 10, 0].
    /// </summary>
    public List<int> rangeValues => !string.IsNullOrEmpty(range) ? 
        range.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 :
        int.TryParse(s, out var value) ? value : 0).ToList() : new List<int>();
    
    /// <summary>
    /// Parsed exactly like basicValues, from assess; an unparseable entry stays in its position as
    /// 0 rather than being removed.
    /// </summary>
    public List<decimal> assessValues => !string.IsNullOrEmpty(assess) ? 
        assess.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
        string.IsNullOrWhiteSpace(s) || s == "?" ? 0m :
        decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();

    /// <summary>
    /// other_a is parsed with the basicValues rule. Each read allocates a new list, so keep the
    /// result in a local when it is used in a loop.
    /// </summary>
    public List<decimal> other_aValues => !string.IsNullOrEmpty(other_a) ? 
        other_a.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
        string.IsNullOrWhiteSpace(s) || s == "?" ? 0m :
        decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();
    
    /// <summary>
    /// Same parsing for other_b; changes made to the returned list are lost because the list is not
    /// linked back to other_b.
    /// </summary>
    public List<decimal> other_bValues => !string.IsNullOrEmpty(other_b) ? 
        other_b.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
        string.IsNullOrWhiteSpace(s) || s == "?" ? 0m :
        decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();
    
    /// <summary>
    /// Same parsing for other_c; a null other_c is treated like an empty one and gives an empty
    /// list.
    /// </summary>
    public List<decimal> other_cValues => !string.IsNullOrEmpty(other_c) ?
        other_c.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
        string.IsNullOrWhiteSpace(s) || s == "?" ? 0m :
        decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();
    
    /// <summary>
    /// Parses the rt_vat_perc string with the basicValues rule. It is separate from vat_pcnt and
    /// prv_vat_pcnt, which are stored as single decimals.
    /// </summary>
    public List<decimal> rt_vat_percValues => !string.IsNullOrEmpty(rt_vat_perc) ? 
        rt_vat_perc.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
        string.IsNullOrWhiteSpace(s) || s == "?" ? 0m :
        decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();
    
    /// <summary>
    /// factor is parsed with the basicValues rule. Under the invariant culture a value written with
    /// a comma as the decimal mark, such as "1,5", reads as 15.
    /// </summary>
    public List<decimal> factorValues => !string.IsNullOrEmpty(factor) ?
        factor.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
        string.IsNullOrWhiteSpace(s) || s == "?" ? 0m :
        decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : 0m).ToList() : new List<decimal>();

    /// <summary>
    /// Maps each stored property to its database column name, wrapped in double quotes so it can go
    /// straight into SQL as a quoted identifier. The quotes are needed because names such as
    /// bmf-type contain hyphens. The derived *Values lists have no entry here.
    /// </summary>
    internal static class Columns
    {
        public const string type = "\"type\"";

        public const string tarif = "\"tarif\"";

        public const string bmf_type = "\"bmf-type\"";

        public const string dt = "\"dt\"";

        public const string basic = "\"basic\"";

        public const string rate = "\"rate\"";

        public const string range = "\"range\"";

        /// <summary>
        /// The constants follow a different order from the properties above; each is reached by
        /// name, so their order has no effect.
        /// </summary>
        public const string min_amt = "\"min-amt\"";

        public const string surcharge = "\"surcharge\"";

        public const string descrip = "\"descrip\"";

        public const string freq = "\"freq\"";

        public const string stat_seq = "\"stat-seq\"";

        public const string assess = "\"assess\"";

        public const string other_a = "\"other-a\"";

        public const string other_b = "\"other-b\"";

        public const string other_c = "\"other-c\"";

        public const string avl_amt = "\"avl-amt\"";

        public const string rate_desc = "\"rate-desc\"";

        public const string prv_vat_pcnt = "\"prv-vat-pcnt\"";

        public const string vat_pcnt = "\"vat-pcnt\"";

        public const string vat_date = "\"vat-date\"";

        public const string ivote = "\"ivote\"";

        public const string dvote = "\"dvote\"";

        public const string first_month = "\"first-month\"";

        public const string src_flag = "\"src-flag\"";

        public const string rt_ivote = "\"rt-ivote\"";

        public const string rt_vat_perc = "\"rt-vat-perc\"";

        public const string factor = "\"factor\"";

        public const string rt_rebvote = "\"rt-rebvote\"";

        public const string prog = "\"prog\"";

        public const string resol = "\"resol\"";

        public const string sa_rebamt = "\"sa-rebamt\"";

        public const string sa_rebvote = "\"sa-rebvote\"";

        public const string sa_rebdt = "\"sa-rebdt\"";

        public const string sa_amttype = "\"sa-amttype\"";

        public const string tr_date = "\"tr-date\"";

        public const string est_dt = "\"est-dt\"";

        public const string link = "\"link\"";

        public const string master = "\"master\"";

        public const string category = "\"category\"";

        public const string sub_cat = "\"sub-cat\"";

        public const string gl_acct_no = "\"gl-acct-no\"";

        public const string sa_reb_gl_acct_no = "\"sa-reb-gl-acct-no\"";

        public const string rt_reb_gl_acct_no = "\"rt-reb-gl-acct-no\"";

        public const string rt_gl_acct_no = "\"rt-gl-acct-no\"";

        public const string tar_status = "\"tar-status\"";

        public const string ward = "\"ward\"";
    }
}
