/*
 * Holds one row of PUB.paymtnx, with the same columns and member_dep parsing as Paymtn plus an
 * integer year, and keeps each quoted column name in Columns. The two classes share no code, so a
 * change to the parsing or to a column name has to be made in both.
 */
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.paymtnx", "hrs", Description = "Annual medical table")]
    internal class Paymtnx
    {
        public int year { get; set; }
        public string mtable { get; set; } = string.Empty;
        public decimal sal_from { get; set; }
        public decimal sal_to { get; set; }
        public decimal principal { get; set; }
        public decimal spouse { get; set; }
        public decimal child { get; set; }
        public decimal adult { get; set; }
        public string member_dep { get; set; } = string.Empty;
        public List<decimal> member_depValues
        {
            // CultureInfo.InvariantCulture makes "1.25" read as 1.25 whatever the machine's
            // culture. A value outside the decimal range fails TryParse and becomes 0 instead of
            // throwing. An empty member_dep gives an empty list, not null.
            get => !string.IsNullOrEmpty(member_dep) 
                ? member_dep.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m)).ToList() 
                : new List<decimal>();
        }
        public decimal nonsubs_spouse { get; set; }
        public decimal nonsubs_child { get; set; }
        public decimal nonsubs_adult { get; set; }

        internal static class Columns
        {
            /// <summary>
            /// Each constant is the column name in double quotes, with hyphens where the property
            /// has underscores, so the name can stand as one delimited identifier in query text.
            /// </summary>
            public const string year = "\"year\"";
            public const string mtable = "\"mtable\"";
            public const string sal_from = "\"sal-from\"";
            public const string sal_to = "\"sal-to\"";
            public const string principal = "\"principal\"";
            public const string spouse = "\"spouse\"";
            public const string child = "\"child\"";
            public const string adult = "\"adult\"";
            public const string member_dep = "\"member-dep\"";
            public const string nonsubs_spouse = "\"nonsubs-spouse\"";
            public const string nonsubs_child = "\"nonsubs-child\"";
            public const string nonsubs_adult = "\"nonsubs-adult\"";
        }
    }
}
