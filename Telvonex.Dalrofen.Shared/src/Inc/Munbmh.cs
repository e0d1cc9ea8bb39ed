/*
 * Holds one row of the PUB.munbmh table as settable properties that start at zero, empty strings
 * or DateTime.MinValue. The bal, interest and collect strings are parsed into new decimal lists on
 * each read. Unlike the getters of the same names in Munbmf, all three drop empty entries, so
 * "4;;6" yields [4, 6] here but [4, 0, 6] there. Columns supplies each column name double-quoted,
 * with hyphens.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Balance Type Age History
    /// </summary>
    [TableMetadata("PUB.munbmh", "inc", Description = "Balance Type Age History")]
    internal class Munbmh
    {
        public int company { get; set; } = 0;
        public decimal acc { get; set; } = 0;
        public int bmf_type { get; set; } = 0;
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public string bal { get; set; } = string.Empty;
        public string interest { get; set; } = string.Empty;
        public string collect { get; set; } = string.Empty;
        public decimal att_bal { get; set; } = 0;
        public decimal att_coll { get; set; } = 0;
        public decimal deposit { get; set; } = 0;
        public decimal future { get; set; } = 0;
        public decimal future_vat { get; set; } = 0;
        public decimal vat_amt { get; set; } = 0;
        public decimal loan_amt { get; set; } = 0;
        public decimal loan_vat { get; set; } = 0;
        public decimal morat_amt { get; set; } = 0;
        public decimal mor_vat { get; set; } = 0;
        public int period { get; set; } = 0;
        public string prog { get; set; } = string.Empty;
        public decimal att_int { get; set; } = 0;

        /// <summary>
        /// A null or empty bal gives an empty list. Otherwise whitespace-only, "?" and unparseable
        /// entries become 0, and numbers are read in the invariant culture, so "2.5" is 2.5 on
        /// every machine.
        /// </summary>
        public List<decimal> balValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.bal))
                {
                    return this.bal.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Applies the same parse as balValues to interest; each access splits and parses the
        /// string again and returns a new list.
        /// </summary>
        public List<decimal> interestValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.interest))
                {
                    return this.interest.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Applies the same parse to collect. Because empty entries are dropped, the three lists
        /// line up by index only where none of the strings has an empty slot before that point.
        /// </summary>
        public List<decimal> collectValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.collect))
                {
                    return this.collect.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Double-quoted column names; bmf_type maps to "bmf-type", the same text as
        /// Muncbnk.Columns.bmf_type.
        /// </summary>
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string acc = "\"acc\"";
            public const string bmf_type = "\"bmf-type\"";
            public const string tr_date = "\"tr-date\"";
            public const string bal = "\"bal\"";
            public const string interest = "\"interest\"";
            public const string collect = "\"collect\"";
            public const string att_bal = "\"att-bal\"";
            public const string att_coll = "\"att-coll\"";
            public const string deposit = "\"deposit\"";
            public const string future = "\"future\"";
            public const string future_vat = "\"future-vat\"";
            public const string vat_amt = "\"vat-amt\"";
            public const string loan_amt = "\"loan-amt\"";
            public const string loan_vat = "\"loan-vat\"";
            public const string morat_amt = "\"morat-amt\"";
            public const string mor_vat = "\"mor-vat\"";
            public const string period = "\"period\"";
            public const string prog = "\"prog\"";
            public const string att_int = "\"att-int\"";
        }
    }
}
