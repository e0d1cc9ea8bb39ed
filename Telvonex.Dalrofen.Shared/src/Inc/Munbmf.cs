/*
 * Holds one row of the PUB.munbmf table, mapped by the TableMetadata attribute, as settable
 * properties that start at zero, empty strings or DateTime.MinValue. Several columns store
 * semicolon-separated lists in a single string, and read-only getters turn each one into a typed
 * List. Each getter rebuilds its list on every read, so editing a returned list never changes the
 * stored string. The nested Columns class gives each property's column name in double quotes, with
 * hyphens where the properties use underscores.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Debtors Balance File. (Consumers Balance Master File)
    /// </summary>
    [TableMetadata("PUB.munbmf", "inc", Description = "Debtors Balance File. (Consumers Balance Master File)")]
    internal class Munbmf
    {
        public decimal acc { get; set; } = 0;
        public int type { get; set; } = 0;
        public string bal { get; set; } = string.Empty;
        public string interest { get; set; } = string.Empty;
        public string collect { get; set; } = string.Empty;
        public decimal deposit { get; set; } = 0;
        public decimal att_bal { get; set; } = 0;
        public decimal att_int { get; set; } = 0;
        public DateTime att_date { get; set; } = DateTime.MinValue;
        public string year_bal { get; set; } = string.Empty;
        public string times_late { get; set; } = string.Empty;
        public decimal bf_thf_bal { get; set; } = 0;
        public decimal bf_bal { get; set; } = 0;
        public decimal ann_amt { get; set; } = 0;
        public int ann_instals { get; set; } = 0;
        public string int_amt { get; set; } = string.Empty;
        public string int_instals { get; set; } = string.Empty;
        public string int_pds { get; set; } = string.Empty;
        public string int_date { get; set; } = string.Empty;
        public decimal bc_annual { get; set; } = 0;
        public int bc_instals { get; set; } = 0;
        public decimal att_coll { get; set; } = 0;
        public decimal ann_vat_amt { get; set; } = 0;
        public decimal att_vat_amt { get; set; } = 0;
        public string int_vat_amt { get; set; } = string.Empty;
        public decimal bc_vat_amt { get; set; } = 0;
        public decimal vat_amt { get; set; } = 0;
        public DateTime last_upd { get; set; } = DateTime.MinValue;
        public decimal bf_thf_vat { get; set; } = 0;
        public int company { get; set; } = 0;
        public string inc_alloc { get; set; } = string.Empty;



        /// <summary>
        /// Splits bal on ';' without dropping empty entries, so each slot keeps its position:
        /// "10.5;;?;abc" gives [10.5, 0, 0, 0], four items. A null or empty bal gives an empty list
        /// rather than a single 0.
        /// </summary>
        public List<decimal> balValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.bal))
                {
                    // Blank entries, "?" and text that does not parse all become 0, so the list
                    // never shows that a value is missing. decimal.TryParse uses the invariant
                    // culture, so a point decimal separator parses the same on every machine.
                    return this.bal.Split(';').Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Parses interest the same slot-preserving way as balValues. With NumberStyles.Number
        /// under the invariant culture, "1,234.50" reads as 1234.50 and " -7 " as -7, while "1e3"
        /// fails and becomes 0.
        /// </summary>
        public List<decimal> interestValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.interest))
                {
                    return this.interest.Split(';').Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Uses the same slot-preserving parse as balValues and interestValues, so the three lists
        /// from one row line up by index whenever the stored strings hold the same number of
        /// semicolons.
        /// </summary>
        public List<decimal> collectValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.collect))
                {
                    return this.collect.Split(';').Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Unlike the three getters above, RemoveEmptyEntries drops empty slots, so "5;;7" gives
        /// [5, 7] and later values shift down one index. A whitespace-only slot such as " " is not
        /// empty, so it survives the split and still becomes 0.
        /// </summary>
        public List<decimal> year_balValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.year_bal))
                {
                    return this.year_bal.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Each slot becomes true or false, and blank and "?" slots are false. bool.TryParse
        /// accepts "true" or "false" in any case. When it fails, the slot is true only for "yes" in
        /// any case or exactly "1", so "no", "0" and "Y" all give false. For example,
        /// "TRUE;yes;1;?;0" gives [true, true, true, false, false].
        /// </summary>
        public List<bool> times_lateValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.times_late))
                {
                    return this.times_late.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        !string.IsNullOrWhiteSpace(s) && s != "?" && 
                        (bool.TryParse(s, out bool result) ? result : s.ToLower() == "yes" || s == "1" || s.ToLower() == "true")
                    ).ToList();
                }
                return new List<bool>();
            }
        }

        /// <summary>
        /// Drops empty slots like year_balValues and parses each remaining slot as a decimal in the
        /// invariant culture. The comma counts as a thousands separator there, so "12,5" is read as
        /// 125, not 12.5.
        /// </summary>
        public List<decimal> int_amtValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.int_amt))
                {
                    return this.int_amt.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// int.TryParse is given no culture or style, so it uses the current culture and the
        /// integer style: "3" and " 3 " parse, but "3.0" and "1,000" fail and become 0.
        /// </summary>
        public List<int> int_instalsValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.int_instals))
                {
                    return this.int_instals.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int result) ? result : 0
                    ).ToList();
                }
                return new List<int>();
            }
        }

        /// <summary>
        /// Follows the same rules as int_instalsValues: empty slots are dropped, and blank, "?" and
        /// non-integer slots become 0.
        /// </summary>
        public List<int> int_pdsValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.int_pds))
                {
                    return this.int_pds.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int result) ? result : 0
                    ).ToList();
                }
                return new List<int>();
            }
        }

        /// <summary>
        /// Blank, "?" and unparseable slots become DateTime.MinValue, the same value the date
        /// properties start with. DateTime.TryParse is given no culture, so whether a numeric date
        /// reads day-first or month-first depends on the machine's current culture.
        /// </summary>
        public List<DateTime> int_dateValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.int_date))
                {
                    return this.int_date.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? DateTime.MinValue : 
                        DateTime.TryParse(s, out DateTime result) ? result : DateTime.MinValue
                    ).ToList();
                }
                return new List<DateTime>();
            }
        }

        /// <summary>
        /// Parsed like int_amtValues, with empty slots dropped. Because each string drops its own
        /// empties, index i here matches index i of int_amtValues only if neither string had an
        /// empty slot before it.
        /// </summary>
        public List<decimal> int_vat_amtValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.int_vat_amt))
                {
                    return this.int_vat_amt.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }
        /// <summary>
        /// Each constant keeps the double quotes inside the string, the SQL form for identifiers
        /// that contain hyphens such as att-bal, so the name can be placed into query text as it
        /// is.
        /// </summary>
        internal static class Columns
        {
            public const string acc = "\"acc\"";
            public const string type = "\"type\"";
            public const string bal = "\"bal\"";
            public const string interest = "\"interest\"";
            public const string collect = "\"collect\"";
            public const string deposit = "\"deposit\"";
            public const string att_bal = "\"att-bal\"";
            public const string att_int = "\"att-int\"";
            public const string att_date = "\"att-date\"";
            public const string year_bal = "\"year-bal\"";
            public const string times_late = "\"times-late\"";
            public const string bf_thf_bal = "\"bf-thf-bal\"";
            public const string bf_bal = "\"bf-bal\"";
            public const string ann_amt = "\"ann-amt\"";
            public const string ann_instals = "\"ann-instals\"";
            public const string int_amt = "\"int-amt\"";
            public const string int_instals = "\"int-instals\"";
            public const string int_pds = "\"int-pds\"";
            public const string int_date = "\"int-date\"";
            public const string bc_annual = "\"bc-annual\"";
            public const string bc_instals = "\"bc-instals\"";
            public const string att_coll = "\"att-coll\"";
            public const string ann_vat_amt = "\"ann-vat-amt\"";
            public const string att_vat_amt = "\"att-vat-amt\"";
            public const string int_vat_amt = "\"int-vat-amt\"";
            public const string bc_vat_amt = "\"bc-vat-amt\"";
            public const string vat_amt = "\"vat-amt\"";
            public const string last_upd = "\"last-upd\"";
            public const string bf_thf_vat = "\"bf-thf-vat\"";
            public const string company = "\"company\"";
            public const string inc_alloc = "\"inc-alloc\"";
        }
    }
}
