/*
 * Maps the table named PUB.munbtmf in its TableMetadata attribute to typed properties, with 0,
 * empty-string or DateTime.MinValue defaults. Several string columns hold ';'-separated lists as
 * raw text, and a matching Values property splits and parses one of them into a new list of
 * decimals or ints on every read. The parsers never throw: blank, "?" and unreadable entries
 * become 0. The nested Columns class supplies the quoted SQL column name for each property.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Budget Tarif Master File
    /// </summary>
    [TableMetadata("PUB.munbtmf", "inc", Description = "Budget Tarif Master File")]
    internal class Munbtmf
    {
        /// <summary>
        /// type, tarif, bmf_type and dt are plain ints that default to 0, so a 0 here can also mean
        /// the value was never assigned.
        /// </summary>
        public int type { get; set; } = 0;
        public int tarif { get; set; } = 0;
        public int bmf_type { get; set; } = 0;
        public int dt { get; set; } = 0;
        /// <summary>
        /// basic, rate and range are ';'-separated text that basicValues, rateValues and
        /// rangeValues turn into lists, so setting one of these strings changes what the matching
        /// list returns on its next read.
        /// </summary>
        public string basic { get; set; } = string.Empty;
        public string rate { get; set; } = string.Empty;
        public string range { get; set; } = string.Empty;
        public decimal min_amt { get; set; } = 0;
        public decimal surcharge { get; set; } = 0;
        public string descrip { get; set; } = string.Empty;
        /// <summary>
        /// freq and descrip are kept as plain text with no parsed form.
        /// </summary>
        public string freq { get; set; } = string.Empty;
        public int stat_seq { get; set; } = 0;
        /// <summary>
        /// assess, other_a, other_b and other_c are also ';'-separated lists of decimals, parsed by
        /// the Values properties further down.
        /// </summary>
        public string assess { get; set; } = string.Empty;
        public string other_a { get; set; } = string.Empty;
        public string other_b { get; set; } = string.Empty;
        public string other_c { get; set; } = string.Empty;
        public decimal avl_amt { get; set; } = 0;
        public string rate_desc { get; set; } = string.Empty;
        public decimal prv_vat_pcnt { get; set; } = 0;
        public decimal vat_pcnt { get; set; } = 0;
        /// <summary>
        /// vat_date defaults to DateTime.MinValue rather than null, so a date that is never
        /// assigned shows as that value instead of being missing.
        /// </summary>
        public DateTime vat_date { get; set; } = DateTime.MinValue;
        public decimal ivote { get; set; } = 0;
        public decimal dvote { get; set; } = 0;
        public int first_month { get; set; } = 0;
        public string src_flag { get; set; } = string.Empty;
        /// <summary>
        /// rt_ivote is stored as text but has no parsed list form in this class, while rt_vat_perc
        /// and factor do.
        /// </summary>
        public string rt_ivote { get; set; } = string.Empty;
        public string rt_vat_perc { get; set; } = string.Empty;
        public string factor { get; set; } = string.Empty;
        public decimal est_basic { get; set; } = 0;
        public decimal est_amt { get; set; } = 0;
        public decimal est_extra { get; set; } = 0;
        public int inc_qty { get; set; } = 0;
        public int est_qty { get; set; } = 0;
        public int est_consum { get; set; } = 0;
        public decimal rt_rebvote { get; set; } = 0;

        /// <summary>
        /// Each multi-value tariff column is split on ';' with empty entries removed. Blank, "?"
        /// and unparseable entries give 0, so a missing rate cannot be told apart from a zero rate.
        /// </summary>
        public List<decimal> basicValues
        {
            // Each read runs the whole split and parse again, so a loop that reads basicValues
            // many times repeats the work; hold the list in a local instead.
            get
            {
                // A null or empty basic skips the parse and yields an empty list, never null.
                if (!string.IsNullOrEmpty(this.basic))
                {
                    // Worked example: "1.5;;?;abc;2" splits to ["1.5","?","abc","2"], which gives
                    // [1.5, 0, 0, 2]. A space-only entry is not removed by the split, but it still
                    // becomes 0. NumberStyles.Number allows a thousands separator, so "1,234.5"
                    // gives 1234.5 and "1,5" gives 15, not 1.5.
                    return this.basic.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// The count can differ from rangeValues when some entries are empty. Check the lengths
        /// before pairing a rate with a range by index.
        /// </summary>
        public List<decimal> rateValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.rate))
                {
                    // Same parse as basicValues: rate "0.1;;0.2" gives [0.1, 0.2], so the second
                    // rate lands at index 1 even though it was the third slot in the text.
                    return this.rate.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Parsed as integers: decimal text or values out of the int range become 0.
        /// </summary>
        public List<int> rangeValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.range))
                {
                    // int.TryParse here passes no culture, so it follows the current culture and
                    // allows only an optional sign and surrounding spaces: "-3" gives -3, while
                    // "2.5", "1,000" and "3000000000" all give 0.
                    return this.range.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int result) ? result : 0
                    ).ToList();
                }
                // An empty range gives an empty list, so a lookup by index must check Count first.
                return new List<int>();
            }
        }

        /// <summary>
        /// Parsing uses decimal.TryParse with the invariant culture, so the separator rules do not
        /// follow the server locale.
        /// </summary>
        public List<decimal> assessValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.assess))
                {
                    return this.assess.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// other_aValues, other_bValues and other_cValues follow the same rules as basicValues, and
        /// each read returns its own new list.
        /// </summary>
        public List<decimal> other_aValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.other_a))
                {
                    return this.other_a.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        public List<decimal> other_bValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.other_b))
                {
                    return this.other_b.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        public List<decimal> other_cValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.other_c))
                {
                    return this.other_c.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Entries that are missing or unreadable become 0. Callers cannot tell these from a real 0
        /// percent VAT.
        /// </summary>
        public List<decimal> rt_vat_percValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.rt_vat_perc))
                {
                    // A decimal keeps the scale of its text, so "15.0" gives 15.0, which differs
                    // from 15 in ToString but compares equal.
                    return this.rt_vat_perc.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Built fresh on each get, so the caller owns the list and changes to it do not affect
        /// factor.
        /// </summary>
        public List<decimal> factorValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.factor))
                {
                    // Duplicate entries are kept and order follows the text, so "1;1;2" gives [1,
                    // 1, 2].
                    return this.factor.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }
        /// <summary>
        /// Quoted column names. The hyphenated names must keep their quotes in SQL.
        /// </summary>
        internal static class Columns
        {
            /// <summary>
            /// Each constant carries the name of its property and holds the column name with
            /// underscores turned back into hyphens and wrapped in double quotes, so type stays
            /// "type" while first_month becomes "first-month".
            /// </summary>
            public const string type = "\"type\"";
            public const string tarif = "\"tarif\"";
            public const string bmf_type = "\"bmf-type\"";
            public const string dt = "\"dt\"";
            public const string basic = "\"basic\"";
            public const string rate = "\"rate\"";
            public const string range = "\"range\"";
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
            public const string est_basic = "\"est-basic\"";
            public const string est_amt = "\"est-amt\"";
            public const string est_extra = "\"est-extra\"";
            public const string inc_qty = "\"inc-qty\"";
            public const string est_qty = "\"est-qty\"";
            public const string est_consum = "\"est-consum\"";
            /// <summary>
            /// Adding a property means adding a constant here too; nothing in this class ties the
            /// two sets together or checks that they match.
            /// </summary>
            public const string rt_rebvote = "\"rt-rebvote\"";
        }
    }
}
