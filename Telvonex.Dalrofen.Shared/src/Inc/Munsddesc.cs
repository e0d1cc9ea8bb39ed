/*
 * Maps rows of PUB.munsddesc and, besides its plain properties, exposes four read-only list views
 * over semicolon-joined string columns: vat_pcnt, prv_vat_pcnt and inc_vote parse to decimals, and
 * vat_date parses to dates. Each view parses its string again on every read and returns a new
 * list, so the string property is the only stored value and any change made to a returned list is
 * lost. Blank, "?" and unparseable entries become zero or DateTime.MinValue, which keeps them in
 * place in the list.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.munsddesc", "inc",
    Description = "Sundry Debtor Description File")]
internal class Munsddesc
{
    public int type { get; set; }
    public string descrip { get; set; } = string.Empty;
    /// <summary>
    /// Worked example: vat_pcnt "15;?;abc;14.5" gives [15, 0, 0, 14.5], while "15;;14" gives [15,
    /// 14], because the empty entry is dropped before parsing and every later position moves up by
    /// one.
    /// </summary>
    public List<decimal> vat_pcntValues
    {
        get
        {
            // A null or empty vat_pcnt skips parsing and falls through to an empty list, so the
            // getter does not throw on null.
            if (!string.IsNullOrEmpty(vat_pcnt))
            {
                return vat_pcnt.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s =>
                    {
                        // An entry made only of spaces, such as " ", survives RemoveEmptyEntries
                        // and is turned into zero here; "?" is treated the same way.
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return decimal.Zero;
                        // Parsing uses the invariant culture, so "15.5" reads as 15.5 under
                        // any culture. Text that fails to parse silently becomes 0.
                        return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var r) ? r : decimal.Zero;
                    }).ToList();
            }
            // An empty list means that no entries were stored, while a list of zeros means that
            // entries were stored but were blank, "?" or not numbers.
            return new List<decimal>();
        }
    }
    /// <summary>
    /// vat_pcnt is the stored column and vat_pcntValues reads from it, so only this property can be
    /// assigned; NumberStyles.Number also accepts thousands separators, so "1,000.50" reads as
    /// 1000.50.
    /// </summary>
    public string vat_pcnt { get; set; } = string.Empty;
    public int bmf_type { get; set; }
    public int tdf_dt { get; set; }
    public string db_desc { get; set; } = string.Empty;
    public decimal ivote { get; set; }
    public decimal ctrl_vote { get; set; }
    /// <summary>
    /// vat_date is split and cleaned the same way as vat_pcnt, but yields DateTime values instead
    /// of decimals.
    /// </summary>
    public List<DateTime> vat_dateValues
    {
        get
        {
            if (!string.IsNullOrEmpty(vat_date))
            {
                return vat_date.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s =>
                    {
                        // Blank and "?" entries become DateTime.MinValue, the same value the date
                        // properties in these classes start with.
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return DateTime.MinValue;
                        // This TryParse passes no culture, so dates are read with the current
                        // thread's culture, unlike the decimal lists; a day-month string whose two
                        // parts are both 12 or less can read either way depending on machine
                        // settings.
                        return DateTime.TryParse(s, out var r) ? r : DateTime.MinValue;
                    }).ToList();
            }
            return new List<DateTime>();
        }
    }
    public string vat_date { get; set; } = string.Empty;
    /// <summary>
    /// prv_vat_pcnt follows the same parsing rules as vat_pcnt, but nothing makes its list the same
    /// length as vat_pcntValues or vat_dateValues.
    /// </summary>
    public List<decimal> prv_vat_pcntValues
    {
        get
        {
            if (!string.IsNullOrEmpty(prv_vat_pcnt))
            {
                return prv_vat_pcnt.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return decimal.Zero;
                        return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var r) ? r : decimal.Zero;
                    }).ToList();
            }
            return new List<decimal>();
        }
    }
    public string prv_vat_pcnt { get; set; } = string.Empty;
    /// <summary>
    /// inc_vote parses to decimals by the same rules, while inc_vote_x below stays a plain string
    /// with no parsed view.
    /// </summary>
    public List<decimal> inc_voteValues
    {
        get
        {
            if (!string.IsNullOrEmpty(inc_vote))
            {
                return inc_vote.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return decimal.Zero;
                        return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var r) ? r : decimal.Zero;
                    }).ToList();
            }
            return new List<decimal>();
        }
    }
    public string inc_vote { get; set; } = string.Empty;
    public string freq { get; set; } = string.Empty;
    public int first_month { get; set; }
    public string ivote_x { get; set; } = string.Empty;
    public string inc_vote_x { get; set; } = string.Empty;
    /// <summary>
    /// Only stored columns appear here; the Values lists are computed from their strings and have
    /// no column of their own.
    /// </summary>
    internal static class Columns
    {
        public const string type = "\"type\"";
        public const string descrip = "\"descrip\"";
        public const string bmf_type = "\"bmf-type\"";
        public const string vat_pcnt = "\"vat-pcnt\"";
        public const string tdf_dt = "\"tdf-dt\"";
        public const string db_desc = "\"db-desc\"";
        public const string ivote = "\"ivote\"";
        public const string ctrl_vote = "\"ctrl-vote\"";
        public const string vat_date = "\"vat-date\"";
        public const string prv_vat_pcnt = "\"prv-vat-pcnt\"";
        public const string inc_vote = "\"inc-vote\"";
        public const string freq = "\"freq\"";
        public const string first_month = "\"first-month\"";
        public const string ivote_x = "\"ivote-x\"";
        public const string inc_vote_x = "\"inc-vote-x\"";
    }
}
