/*
 * Maps one row of the PUB.munimf table onto properties and exposes four semicolon-packed text
 * columns (desc_type, amount, rep_no, vat) as parsed lists. Each packed string has a read-only
 * companion property that splits and parses it again on every read, so editing a returned list
 * never changes the stored string. The nested Columns class gives the quoted database column
 * names, and MaxWidths gives width limits for three text columns.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munimf", "inc", Description = "Invoice Master File")]
    internal class Munimf
    {
        public int company { get; set; }

        public int @ref { get; set; }

        public int Rep { get; set; }

        public DateTime tr_date { get; set; } = DateTime.MinValue;

        public string i_or_c { get; set; } = string.Empty;

        public int age { get; set; }

        public string desc_type { get; set; } = string.Empty;

        /// <summary>
        /// Parses desc_type on each read. A null or empty string gives an empty list, and empty
        /// pieces between semicolons are dropped, so "3;;5" gives [3, 5]. A blank piece, a "?" or
        /// any piece int.TryParse rejects gives 0, so "3; ;?;x" gives [3, 0, 0, 0]. This
        /// int.TryParse overload uses the current culture.
        /// </summary>
        public List<int> desc_typeValues =>
            !string.IsNullOrEmpty(desc_type)
                ? desc_type.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0)
                    .ToList()
                : new List<int>();

        public string descrip { get; set; } = string.Empty;

        public string amount { get; set; } = string.Empty;

        /// <summary>
        /// Same rule as desc_typeValues but parsed as decimal: "10.50;?;2" gives [10.50, 0, 2].
        /// decimal.TryParse uses the invariant culture, so the decimal separator is a dot.
        /// </summary>
        public List<decimal> amountValues =>
            !string.IsNullOrEmpty(amount)
                ? amount.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m)
                    .ToList()
                : new List<decimal>();

        public bool printed { get; set; }

        public decimal tot_amt { get; set; }

        public string rep_no { get; set; } = string.Empty;

        /// <summary>
        /// Parsed the same way as desc_typeValues. Each packed string is split on its own, so this
        /// list's length need not match amountValues or vatValues.
        /// </summary>
        public List<int> rep_noValues =>
            !string.IsNullOrEmpty(rep_no)
                ? rep_no.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0)
                    .ToList()
                : new List<int>();

        public string vat { get; set; } = string.Empty;

        /// <summary>
        /// Parsed like amountValues. NumberStyles.Number also accepts a comma as a thousands
        /// separator, so "1,250.00" gives 1250.00.
        /// </summary>
        public List<decimal> vatValues =>
            !string.IsNullOrEmpty(vat)
                ? vat.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m)
                    .ToList()
                : new List<decimal>();

        public string details { get; set; } = string.Empty;

        public decimal acc { get; set; }

        /// <summary>
        /// The names are wrapped in double quotes because several contain hyphens, such as
        /// "tr-date", and SQL accepts those only as delimited identifiers. The derived *Values
        /// lists have no entry.
        /// </summary>
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string @ref = "\"ref\"";
            public const string Rep = "\"Rep\"";
            public const string tr_date = "\"tr-date\"";
            public const string i_or_c = "\"i-or-c\"";
            public const string age = "\"age\"";
            public const string desc_type = "\"desc-type\"";
            public const string descrip = "\"descrip\"";
            public const string amount = "\"amount\"";
            public const string printed = "\"printed\"";
            public const string tot_amt = "\"tot-amt\"";
            public const string rep_no = "\"rep-no\"";
            public const string vat = "\"vat\"";
            public const string details = "\"details\"";
            public const string acc = "\"acc\"";
        }

        /// <summary>
        /// Width limits for the only three string columns listed here. Nothing in this class
        /// enforces them when a value is assigned.
        /// </summary>
        internal static class MaxWidths
        {
            public const int i_or_c = 2;
            public const int descrip = 820;
            public const int details = 4020;
        }
    }
}
