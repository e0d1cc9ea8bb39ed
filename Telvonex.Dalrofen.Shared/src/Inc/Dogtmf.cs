/*
 * Maps one row of PUB.dogtmf, keyed by the decimal tar, where amt and range each hold
 * semicolon-separated numbers in a single text column. amtValues and rangeValues parse those
 * strings on every read and return new lists of decimals. Editing a returned list therefore never
 * changes the stored text.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.dogtmf", "inc", Description = "Dog Tax Tarif Master File")]
internal class Dogtmf
{
    public decimal tar { get; set; } // decimal, primary key
    public string t_desc { get; set; } = string.Empty; // varchar size: 40
    public string amt { get; set; } = string.Empty; // varchar size: 50
    public string range { get; set; } = string.Empty; // varchar size: 50

    public List<decimal> amtValues
    {
        get
        {
            // The split drops empty entries, so "10;;2.5" gives [10, 2.5] and later items shift
            // left. A blank, "?" or unparseable entry becomes 0, so "10;?;x" gives [10, 0, 0]. A
            // null or empty amt returns an empty list, not null.
            if (!string.IsNullOrEmpty(amt))
            {
                // decimal.TryParse uses the invariant culture, so the stored text parses the same
                // under any current culture.
                return amt
                    .Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => (string.IsNullOrWhiteSpace(s) || s == "?") ? 0m : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v) ? v : 0m))
                    .ToList();
            }
            return new List<decimal>();
        }
    }
    /// <summary>
    /// Applies the same parsing rules as amtValues to range. The two lists are not checked for
    /// equal length.
    /// </summary>
    public List<decimal> rangeValues
    {
        get
        {
            if (!string.IsNullOrEmpty(range))
            {
                return range
                    .Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => (string.IsNullOrWhiteSpace(s) || s == "?") ? 0m : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v) ? v : 0m))
                    .ToList();
            }
            return new List<decimal>();
        }
    }

    public Dogtmf()
    { }

    internal static class Columns
    {
        public const string tar = "\"tar\"";
        public const string t_desc = "\"t-desc\"";
        public const string amt = "\"amt\"";
        public const string range = "\"range\"";
    }
}
