/*
 * Holds one row of PUB.payocc: an integer occup_cat, a description and a semicolon-separated line
 * string that lineValues turns into integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.payocc", "hrs", Description = "Occupational category")]
    internal class Payocc
    {
        public int occup_cat { get; set; }
        public string description { get; set; } = string.Empty;
        public string line { get; set; } = string.Empty;
        public List<int> lineValues
        {
            // Unlike the decimal parsers in Paymtn, int.TryParse here uses the current culture.
            // Blank, "?", non-numeric and out-of-range entries all become 0, so "4;?; 7;x" gives
            // [4, 0, 7, 0].
            get => !string.IsNullOrEmpty(line) 
                ? line.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : (int.TryParse(s, out var val) ? val : 0)).ToList() 
                : new List<int>();
        }

        internal static class Columns
        {
            public const string occup_cat = "\"occup-cat\"";
            public const string description = "\"description\"";
            public const string line = "\"line\"";
        }
    }
}
