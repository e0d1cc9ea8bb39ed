using Telvonex.Dalrofen.Shared.Metadata;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Medical Funds
/// </summary>
[TableMetadata("PUB.paymed", "hrs", Description = "Medical Funds")]
internal class Paymed
{
    public string mtable { get; set; } = string.Empty;

    public decimal sal_from { get; set; }

    public decimal sal_to { get; set; }

    public string deduct_amt { get; set; } = string.Empty;

    public bool advance { get; set; }

    public bool diamond_opt { get; set; }

    /// <summary>
    /// Parses the semicolon-separated deduct_amt into decimals, building a new list on every read.
    /// Edits to the list are not written back.
    /// </summary>
    public List<decimal> deduct_amtValues
    {
        get {
            // A null or empty deduct_amt gives an empty list.
            if (!string.IsNullOrEmpty(deduct_amt))
            {
                // Empty segments are dropped. A blank, "?" or unparsable segment becomes zero but
                // keeps its place, so "100;?;250" gives [100, 0, 250]. decimal.TryParse uses the
                // invariant culture, so the decimal separator it accepts is a dot.
                return (from s in deduct_amt.Split(';', System.StringSplitOptions.RemoveEmptyEntries)
                select string.IsNullOrWhiteSpace(s) || s == "?" ? decimal.Zero : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var n) ? n : decimal.Zero)).ToList();
            }
            return new List<decimal>();
        }
    }

    internal static class Columns
    {
        public const string mtable = "\"mtable\"";

        public const string sal_from = "\"sal-from\"";

        public const string sal_to = "\"sal-to\"";

        public const string deduct_amt = "\"deduct-amt\"";

        public const string advance = "\"advance\"";

        public const string diamond_opt = "\"diamond-opt\"";
    }
}
