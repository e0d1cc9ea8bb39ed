/*
 * Holds one row of the PUB.paymtn table as plain settable properties. Each property is paired with
 * its quoted column name in the nested Columns class. member_depValues turns the
 * semicolon-separated member_dep text into decimals on request. Nothing here reads or writes data
 * itself.
 */
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.paymtn", "hrs", Description = "New medical table")]
    internal class Paymtn
    {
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
            // Builds a new list on every read, so changing the returned list leaves member_dep
            // unchanged. RemoveEmptyEntries drops the gaps between adjacent semicolons. A blank
            // entry, a "?" or text that fails invariant-culture parsing each become 0, so each
            // non-empty entry still yields one value. For example, "12.5;?;;abc; 3" gives [12.5,
            // 0, 0, 3].
            get => !string.IsNullOrEmpty(member_dep) 
                ? member_dep.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m)).ToList() 
                : new List<decimal>();
        }
        public decimal nonsubs_spouse { get; set; }
        public decimal nonsubs_child { get; set; }
        public decimal nonsubs_adult { get; set; }

        internal static class Columns
        {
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
