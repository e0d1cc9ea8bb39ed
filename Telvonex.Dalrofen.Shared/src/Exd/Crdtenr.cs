/*
 * Holds one row of the PUB.crdtenr table, described as tender replies, with the same points and
 * amounts parsing as the tender row. Semicolon-separated text is turned into a fresh list of ints
 * or decimals on each get.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using System.Globalization;
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.crdtenr", "exd", Description = "Tender Replies")]
    internal class Crdtenr
    {
        public int crd_acc { get; set; }
        public string type { get; set; } = string.Empty;
        public string reference { get; set; } = string.Empty;
        /// <summary>
        /// debt_acc is a decimal while crd_acc is an int.
        /// </summary>
        public decimal debt_acc { get; set; }
        public string tax_clearance { get; set; } = string.Empty;
        public string points { get; set; } = string.Empty;

        public List<int> pointsValues
        {
             get
             {
                     if (!string.IsNullOrEmpty(points))
                     {
                              // Blank, "?" and unparsable segments become 0 and empty segments are
                              // skipped, so "3;x;;4" gives [3, 0, 4].
                              return points.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                                .Select(s => 
                                {
                                           if (string.IsNullOrWhiteSpace(s) || s == "?") return 0;
                                           // No culture is passed, so int.TryParse uses the
                                           // current culture, unlike the decimal parse below,
                                           // which is fixed to the invariant culture.
                                           return int.TryParse(s, out var val) ? val : 0;
                                })
                                .ToList();
                     }
                     // Null or empty points gives an empty list, never null.
                     return new List<int>();
             }
        }

        public string notes { get; set; } = string.Empty;

        public string amounts { get; set; } = string.Empty;

        public List<decimal> amountsValues
        {
             get
             {
                     if (!string.IsNullOrEmpty(amounts))
                     {
                              return amounts.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(s => 
                            {
                                       if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                                       // With the invariant culture, "2.5" gives 2.5 whatever the
                                       // thread culture, while "2,5" is read with the comma as a
                                       // thousands separator and gives 25.
                                       return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                            })
                            .ToList();
                     }
                     return new List<decimal>();
             }
        }

        public int period { get; set; }
        internal static class Columns
        {
            public const string type = "\"type\"";
            public const string reference = "\"reference\"";
            public const string crd_acc = "\"crd-acc\"";
            public const string period = "\"period\"";
            public const string tax_clearance = "\"tax-clearance\"";
            public const string debt_acc = "\"debt-acc\"";
            public const string points = "\"points\"";
            public const string notes = "\"notes\"";
            public const string amounts = "\"amounts\"";
        }
    }
}
