/*
 * Represents one row of the PUB.mhinst table, with a Columns class holding the quoted column name
 * for each stored property. amtValues derives a list of decimals from the semicolon-separated amt
 * text. It keeps no state of its own, so after amt changes, the next read returns the new parse.
 */
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Loans Instalment History. [Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.mhinst", "inc", Description = "Loans Instalment History")]
    internal class Mhinst
    {
        /// <summary>
        /// The quotes are part of each constant, so a name such as pay-no can be placed directly in
        /// SQL text. amtValues has no entry here because it is a computed, get-only property and is
        /// never stored.
        /// </summary>
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string scheme = "\"scheme\"";
            public const string acc = "\"acc\"";
            public const string pay_no = "\"pay-no\"";
            public const string eff_date = "\"eff-date\"";
            public const string imp_date = "\"imp-date\"";
            public const string bi_repay = "\"bi-repay\"";
            public const string ai_repay = "\"ai-repay\"";
            public const string amt_desc = "\"amt-desc\"";
            public const string amt = "\"amt\"";
            public const string implemented = "\"implemented\"";
            public const string bi_periods = "\"bi-periods\"";
            public const string ai_period = "\"ai-period\"";
            public const string ai_interest_rate = "\"ai-interest-rate\"";
            public const string bi_interest_rate = "\"bi-interest-rate\"";
        }
        public int    company { get; set; }
        public int    scheme { get; set; }
        public decimal acc { get; set; }
        public int    pay_no { get; set; }
        /// <summary>
        /// Both dates start at DateTime.MinValue rather than null, so callers compare with that
        /// value to find an unset date.
        /// </summary>
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public DateTime imp_date { get; set; } = DateTime.MinValue;
        public decimal bi_repay { get; set; }
        public decimal ai_repay { get; set; }
        public string amt_desc { get; set; } = String.Empty;
        /// <summary>
        /// Raw semicolon-separated text read by amtValues. A null or empty value gives an empty
        /// list there rather than an error.
        /// </summary>
        public string amt { get; set; } = String.Empty;
        /// <summary>
        /// Rebuilt on each access, so cache the result if it is read in a loop. Empty entries are
        /// dropped, while "?", blanks and unparsable parts become 0, so positions can shift only
        /// where separators repeat. For example "10.5;?;;3" gives [10.5, 0, 3]. Parsing follows the
        /// invariant culture's decimal separator.
        /// </summary>
        public List<decimal> amtValues => string.IsNullOrEmpty(amt) ? new List<decimal>() : amt.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? d : 0m)).ToList();
        public bool implemented { get; set; }
        public int    bi_periods { get; set; }
        public int    ai_period { get; set; }
        public decimal ai_interest_rate { get; set; }
        public decimal bi_interest_rate { get; set; }
    }
}
