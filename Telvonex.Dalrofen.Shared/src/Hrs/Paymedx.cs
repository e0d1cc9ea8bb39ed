/*
 * Maps the PUB.paymedx table, which has the same row shape as Paymed plus a year, and exposes
 * deduct_amtValues, a decimal list parsed from the semicolon-separated deduct_amt text. The list
 * is rebuilt on every read, so editing it does not change deduct_amt, and it has no entry in
 * Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// medical table
/// </summary>
[TableMetadata("PUB.paymedx", "hrs", Description = "medical table")]
internal class Paymedx
{
    public int year { get; set; }

    public string mtable { get; set; } = string.Empty;

    public decimal sal_from { get; set; }

    public decimal sal_to { get; set; }

    public string deduct_amt { get; set; } = string.Empty;

    public bool advance { get; set; }

    public bool diamond_opt { get; set; }

    public List<decimal> deduct_amtValues
    {
        get {
            // With NumberStyles.Number a comma is read as a group separator, so "1,500" gives 1500
            // rather than falling back to zero, and a value beyond the decimal range gives zero.
            if (!string.IsNullOrEmpty(deduct_amt))
            {
                // Empty segments are dropped, and a blank, "?" or unparsable segment becomes zero,
                // so "80;x;120" gives [80, 0, 120]. Parsing follows the invariant culture.
                return (from s in deduct_amt.Split(';', System.StringSplitOptions.RemoveEmptyEntries)
                select string.IsNullOrWhiteSpace(s) || s == "?" ? decimal.Zero : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var n) ? n : decimal.Zero)).ToList();
            }
            // Null or empty deduct_amt gives an empty list, never null.
            return new List<decimal>();
        }
    }

    internal static class Columns
    {
        public const string year = "\"year\"";

        public const string mtable = "\"mtable\"";

        public const string sal_from = "\"sal-from\"";

        public const string sal_to = "\"sal-to\"";

        public const string deduct_amt = "\"deduct-amt\"";

        public const string advance = "\"advance\"";

        public const string diamond_opt = "\"diamond-opt\"";
    }
}
