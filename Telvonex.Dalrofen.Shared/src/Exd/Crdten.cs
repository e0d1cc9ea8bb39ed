/*
 * Holds one row of the PUB.crdten table, described as tender, and exposes two parsed views of
 * semicolon-separated text: pointsValues reads points as ints and amountsValues reads amounts as
 * decimals. Both views are rebuilt from the string on every get. The string stays the stored
 * value, so edits to a returned list are lost.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using System.Globalization;
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.crdten", "exd", Description = "Tender")]
    internal class Crdten
    {
        public string reference { get; set; } = string.Empty;
        public string type { get; set; } = string.Empty;
        public int crd_acc { get; set; }
        public DateTime ad_date { get; set; } = DateTime.MinValue;
        public string papers { get; set; } = string.Empty;
        public DateTime close_date { get; set; } = DateTime.MinValue;

        public string category { get; set; } = string.Empty;

        public string description { get; set; } = string.Empty;

        public string points { get; set; } = string.Empty;
        public List<int> pointsValues
        {
             get
             {
                     if (!string.IsNullOrEmpty(points))
                     {
                              // Empty segments are dropped. Each kept segment that is blank, "?"
                              // or not an integer becomes 0, so "5;;?;7.5;12" yields [5, 0, 0,
                              // 12].
                              return points.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                                .Select(s => 
                                {
                                           if (string.IsNullOrWhiteSpace(s) || s == "?") return 0;
                                           // int.TryParse uses the current culture and integer
                                           // style, so a decimal point, a thousands separator or a
                                           // value past the int range makes the parse fail and
                                           // gives 0.
                                           return int.TryParse(s, out var val) ? val : 0;
                                })
                                .ToList();
                     }
                     // Null or empty points gives an empty list.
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
                              // As with points, empty segments are dropped. "1,200.50" parses to
                              // 1200.50 because NumberStyles.Number allows the invariant comma as
                              // a thousands separator.
                              return amounts.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(s => 
                            {
                                       if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                                       // The parse uses the invariant culture, so the decimal
                                       // separator that is accepted is a dot.
                                       return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                            })
                            .ToList();
                     }
                     return new List<decimal>();
             }
        }

        /// <summary>
        /// crd_acc is listed last but maps to "crd-acc" like the rest.
        /// </summary>
        internal static class Columns
        {
            public const string reference = "\"reference\"";
            public const string type = "\"type\"";
            public const string ad_date = "\"ad-date\"";
            public const string papers = "\"papers\"";
            public const string close_date = "\"close-date\"";
            public const string category = "\"category\"";
            public const string description = "\"description\"";
            public const string points = "\"points\"";
            public const string notes = "\"notes\"";
            public const string amounts = "\"amounts\"";
            public const string crd_acc = "\"crd-acc\"";
        }
    }
}
