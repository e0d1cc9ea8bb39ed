/*
 * Maps a row of PUB.iglntitem and adds year_increaseValues, which parses the semicolon-separated
 * year_increase text into decimals on each read. The parse rules match TotalCostValues in
 * Iglnotes, and the list is never written back to year_increase.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglntitem", "exd", Description = "NT Item Masterfile. ( National Treasury item)")]
    class Iglntitem
    {
        public int item { get; set; }
        public string desc_eng { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
        public string tot_ind { get; set; } = string.Empty;
        /// <summary>
        /// year_increase holds several values in one string; year_increaseValues is the typed view.
        /// </summary>
        public string year_increase { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string item = @"""item""";
            public const string desc_eng = @"""desc-eng""";
            public const string desc_afr = @"""desc-afr""";
            public const string tot_ind = @"""tot-ind""";
            public const string year_increase = @"""year-increase""";
        }
        /// <summary>
        /// For example, "5;;?;2.5" yields [5, 0, 2.5]: the empty piece is dropped, the question
        /// mark becomes 0, and 2.5 parses with the invariant dot.
        /// </summary>
        public List<decimal> year_increaseValues
        {
            get
            {
                if (!string.IsNullOrEmpty(year_increase))
                {
                    return year_increase
                        .Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (string.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;

                            // Parsing follows the invariant culture's number format.
                            if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var result))
                                return result;

                            // Unparseable text becomes 0 rather than throwing. Because
                            // NumberStyles.Number allows thousands separators, a comma is read as
                            // a group separator, so "2,5" parses as 25, not 2.5.
                            return 0m;
                        })
                        .ToList();
                }
                // A null or empty year_increase returns a fresh empty list.
                return new List<decimal>();
            }
        }
    }
}
