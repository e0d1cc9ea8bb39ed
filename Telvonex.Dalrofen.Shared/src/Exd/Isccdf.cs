/*
 * Holds one PUB.isccdf stores creditors detail row. Three of its columns store several values as
 * one semicolon-separated string. For each of those, a get-only property splits and parses the
 * string on every read and returns a new list. Any entry that is whitespace, "?" or unparsable
 * becomes zero, so a read never throws on bad text. Changing a returned list leaves the stored
 * string unchanged.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Stores Creditors Detail Transaction File
/// </summary>
[TableMetadata("PUB.isccdf", "exd", Description = "Stores Creditors Detail Transaction File")]
internal class Isccdf
{
    public int batch_no { get; set; }
    public int seq_no { get; set; }
    public int invoice { get; set; }
    public DateTime inv_date { get; set; } = DateTime.MinValue;
    public int supplier { get; set; }
    public string @ref { get; set; } = string.Empty;
    public string descr { get; set; } = string.Empty;
    public string whse { get; set; } = string.Empty;

    /// <summary>
    /// Builds a new list from whse on every read. For example, "3; ;?;x" gives [3, 0, 0, 0]. A null
    /// or empty whse gives an empty list.
    /// </summary>
    public List<int> whseValues
    {
        get
        {
            if (!string.IsNullOrEmpty(this.whse))
            {
                // Where drops only truly empty pieces, so "4;;6" gives [4, 6]. Later entries move
                // up one index, which can break positional pairing with qtyValues and
                // item_costValues.
                return this.whse.Split(';')
                    .Where(s => !string.IsNullOrEmpty(s))
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?"
                        ? 0
                        : (int.TryParse(s, out var v) ? v : 0))
                    .ToList();
            }
            return new List<int>();
        }
    }
    public string stk_code { get; set; } = string.Empty;
    public string qty { get; set; } = string.Empty;

    /// <summary>
    /// Splits the semicolon array the same way as whseValues. For example, "2;?;5" gives [2, 0, 5].
    /// Parsing follows the invariant culture.
    /// </summary>
    public List<int> qtyValues
    {
        get
        {
            if (!string.IsNullOrEmpty(this.qty))
            {
                // Entries that are empty strings are dropped here too, so "1;;3" yields two items
                // rather than three.
                return this.qty.Split(';')
                    .Where(s => !string.IsNullOrEmpty(s))
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?"
                        ? 0
                        : (int.TryParse(s, out var v) ? v : 0))
                    .ToList();
            }
            return new List<int>();
        }
    }
    public string item_cost { get; set; } = string.Empty;

    /// <summary>
    /// Decimal version of the same parsing. For example, "1.5;?;2" gives [1.5, 0, 2]; the
    /// decimal separator is a dot under any culture.
    /// </summary>
    public List<decimal> item_costValues
    {
        get
        {
            if (!string.IsNullOrEmpty(this.item_cost))
            {
                // NumberStyles.Number also accepts thousands separators, so "1,000.25" gives
                // 1000.25. Exponent forms such as "1e3" fail and become 0.
                return this.item_cost.Split(';')
                    .Where(s => !string.IsNullOrEmpty(s))
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?"
                        ? 0m
                        : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v) ? v : 0m))
                    .ToList();
            }
            return new List<decimal>();
        }
    }
    public decimal cost_tot { get; set; }
    public decimal disc_pcnt { get; set; }
    public decimal disc_amt { get; set; }
    public int terms { get; set; }
    public string curr_code { get; set; } = string.Empty;
    public decimal xchg_rate { get; set; }
    public decimal curr_amount { get; set; }

    /// <summary>
    /// The constants follow a different order from the properties, and the three currency names
    /// keep underscores, so match them by name, not by position.
    /// </summary>
    internal static class Columns
    {
        public const string batch_no = "\"batch-no\"";
        public const string seq_no = "\"seq-no\"";
        public const string invoice = "\"invoice\"";
        public const string supplier = "\"supplier\"";
        public const string cost_tot = "\"cost-tot\"";
        public const string disc_pcnt = "\"disc-pcnt\"";
        public const string disc_amt = "\"disc-amt\"";
        public const string inv_date = "\"inv-date\"";
        public const string terms = "\"terms\"";
        public const string @ref = "\"ref\"";
        public const string descr = "\"descr\"";
        public const string whse = "\"whse\"";
        public const string stk_code = "\"stk-code\"";
        public const string qty = "\"qty\"";
        public const string item_cost = "\"item-cost\"";
        public const string curr_code = "\"curr_code\"";
        public const string xchg_rate = "\"xchg_rate\"";
        public const string curr_amount = "\"curr_amount\"";
    }
}
