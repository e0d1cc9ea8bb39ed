/*
 * Maps a row of PUB.iglnotes, mostly free text for a decimal Linkno with area, branch and level
 * numbers. TotalCostValues turns the semicolon-separated TotalCost text into a list of decimals.
 * That list is rebuilt on every read and never written back, so changes to it do not reach
 * TotalCost.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglnotes", "exd", Description = "Notes Table")]
    class Iglnotes
    {
        public decimal Linkno { get; set; }
        public string Notes { get; set; } = string.Empty;
        public int area { get; set; }
        public int branch { get; set; }
        public string bpa_code { get; set; } = string.Empty;
        public int Level { get; set; }
        public int Preferred { get; set; }
        public string Task { get; set; } = string.Empty;
        public string alternatives { get; set; } = string.Empty;
        /// <summary>
        /// TotalCost is stored as text, not a number; TotalCostValues is the typed view of it.
        /// </summary>
        public string TotalCost { get; set; } = string.Empty;
        public string Resources { get; set; } = string.Empty;
        public string Conflicts { get; set; } = string.Empty;
        public string FurtherMotivation { get; set; } = string.Empty;
        public string TimeTable { get; set; } = string.Empty;
        public string rational { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string Linkno = @"""Linkno""";
            public const string Notes = @"""Notes""";
            public const string area = @"""area""";
            public const string branch = @"""branch""";
            public const string bpa_code = @"""bpa-code""";
            public const string Level = @"""Level""";
            public const string Preferred = @"""Preferred""";
            public const string Task = @"""Task""";
            public const string alternatives = @"""alternatives""";
            public const string TotalCost = @"""TotalCost""";
            public const string Resources = @"""Resources""";
            public const string Conflicts = @"""Conflicts""";
            public const string FurtherMotivation = @"""FurtherMotivation""";
            public const string TimeTable = @"""TimeTable""";
            public const string rational = @"""rational""";
        }
        /// <summary>
        /// For example, "12.5;?;abc;;1,000" yields [12.5, 0, 0, 1000]. The empty piece between the
        /// two semicolons is dropped, and NumberStyles.Number accepts the thousands comma and
        /// surrounding spaces.
        /// </summary>
        public List<decimal> TotalCostValues
        {
            get
            {
                if (!string.IsNullOrEmpty(TotalCost))
                {
                    return TotalCost
                        .Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            // A blank piece or a lone question mark becomes 0, so the result keeps
                            // one entry per non-empty piece.
                            if (string.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;

                            // TryParse uses the invariant culture, so the decimal separator is a
                            // dot wherever the code runs.
                            if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var result))
                                return result;

                            // Text that does not parse, such as "abc" or "1e3"
                            // (NumberStyles.Number allows no exponent), also becomes 0 instead of
                            // throwing.
                            return 0m;
                        })
                        .ToList();
                }
                // A null or empty TotalCost gives a new empty list, never null.
                return new List<decimal>();
            }
        }
    }
}
