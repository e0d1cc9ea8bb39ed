/*
 * Models the PUB.telabf table and adds two read-only lists computed from its text columns. Amount
 * and budget each hold semicolon-separated numbers. AmountValues and budgetValues split and parse
 * those strings afresh on every read, so changes made to a returned list never reach the strings.
 * Neither computed list has a constant in Columns.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.telabf", "hrs",
     Description = "telabf. (Telephone Balance file)")]
    internal class Telabf
    {
        internal static class Columns
        {
            public const string year = "\"year\"";
            public const string emp_code = "\"emp-code\"";
            public const string Amount = "\"Amount\"";
            public const string budget = "\"budget\"";
        }
        public int year { get; set; }
        public List<decimal> AmountValues
        {
            get
            {
                // An empty string gives an empty list. Entries left empty between semicolons are
                // dropped by RemoveEmptyEntries, so "12.5;;?;x;3" yields four items, [12.5, 0, 0,
                // 3], not five.
                if (string.IsNullOrEmpty(Amount))
                    return new List<decimal>();
                else
                    return Amount
                        .Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            // "?" marks an unknown value and is read as zero, as are blank or
                            // unparsable entries; parsing follows the invariant culture.
                            return string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0);
                        })
                        .ToList();
            }
        }
        public List<decimal> budgetValues
        {
            get
            {
                if (string.IsNullOrEmpty(budget))
                    return new List<decimal>();
                else
                    return budget
                        .Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            // Parsing follows the same rules as AmountValues. NumberStyles.Number
                            // also accepts group separators, so "1,250.75" parses to 1250.75.
                            return string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0);
                        })
                        .ToList();
            }
        }
        public int emp_code { get; set; }
        public string Amount { get; set; } = string.Empty;
        public string budget { get; set; } = string.Empty;
    }
}
