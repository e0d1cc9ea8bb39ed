/*
 * Maps one row of PUB.munmda, a debit analysis record, and turns six semicolon-packed text columns
 * into parsed lists. Each packed string has a read-only companion property that splits and parses
 * it again on every read. amt, basic, units, est_amt and est_units become decimal lists, and
 * no_accts becomes an int list. The lists are built independently, so nothing here keeps their
 * lengths equal or ties an index in one list to an index in another. The nested Columns class
 * names only the stored columns, not the derived lists.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munmda", "inc", Description = "Debtors MTD Debit Analysis File. (MTD wrkmun050 File)")]
    internal class Munmda
    {
        public string amt { get; set; } = string.Empty;

        /// <summary>
        /// A null or empty amt gives an empty list, and empty pieces are dropped, so "1.5;;2" gives
        /// [1.5, 2]. Blank, "?" or unparsable pieces give 0, so "1.5;?;x" gives [1.5, 0, 0].
        /// Parsing uses the invariant culture, so the decimal point is a dot and a comma is read as
        /// a thousands separator: "1,200.75" gives 1200.75.
        /// </summary>
        public List<decimal> amtValues =>
            !string.IsNullOrEmpty(amt)
                ? amt.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m)
                    .ToList()
                : new List<decimal>();

        public string basic { get; set; } = string.Empty;

        public List<decimal> basicValues =>
            !string.IsNullOrEmpty(basic)
                ? basic.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m)
                    .ToList()
                : new List<decimal>();

        public int cons_code { get; set; }

        public int dept { get; set; }

        public decimal excess { get; set; }

        public string no_accts { get; set; } = string.Empty;

        /// <summary>
        /// Same rules as the decimal lists, but int.TryParse uses the current culture and rejects
        /// decimals, so "4;2.5;?" gives [4, 0, 0].
        /// </summary>
        public List<int> no_acctsValues =>
            !string.IsNullOrEmpty(no_accts)
                ? no_accts.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0)
                    .ToList()
                : new List<int>();

        public int tarif { get; set; }

        public int type { get; set; }

        public string units { get; set; } = string.Empty;

        /// <summary>
        /// Parsed exactly like amtValues. A new list is built on each read, so caching the result
        /// avoids repeated parsing inside loops.
        /// </summary>
        public List<decimal> unitsValues =>
            !string.IsNullOrEmpty(units)
                ? units.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m)
                    .ToList()
                : new List<decimal>();

        public int company { get; set; }

        public decimal subs_amt { get; set; }

        public int period { get; set; }

        public string est_amt { get; set; } = string.Empty;

        public List<decimal> est_amtValues =>
            !string.IsNullOrEmpty(est_amt)
                ? est_amt.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m)
                    .ToList()
                : new List<decimal>();

        public string est_units { get; set; } = string.Empty;

        /// <summary>
        /// An empty piece between two semicolons is removed rather than zeroed, so the positions
        /// after it shift left. For example, "1;;3" gives [1, 3], while "1;?;3" gives [1, 0, 3].
        /// </summary>
        public List<decimal> est_unitsValues =>
            !string.IsNullOrEmpty(est_units)
                ? est_units.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m)
                    .ToList()
                : new List<decimal>();

        public DateTime tr_date { get; set; } = DateTime.MinValue;

        public int category { get; set; }

        public int sub_cat { get; set; }

        public string ward { get; set; } = string.Empty;

        public int zone { get; set; }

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
            public const string period = "\"period\"";
            public const string est_amt = "\"est-amt\"";
            public const string est_units = "\"est-units\"";
            public const string tr_date = "\"tr-date\"";
            public const string category = "\"category\"";
            public const string sub_cat = "\"sub-cat\"";
            public const string ward = "\"ward\"";
            public const string zone = "\"zone\"";
        }
    }
}
