/*
 * Holds one PUB.iscshf stores transaction history row with warehouse, stock code, period, movement
 * and date, a quantity, a cost and two more decimals. cur_qty and cur_cost are stored as
 * semicolon-separated strings, and cur_qtyValues and cur_costValues parse them on each read into
 * new lists. Entries that are whitespace, "?" or unparsable become zero, and entries that are
 * empty strings are dropped.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Stores Transaction History File
/// </summary>
[TableMetadata("PUB.iscshf", "exd", Description = "Stores Transaction History File")]
internal class Iscshf
{
    public int whse { get; set; }
    public string stk_code { get; set; } = string.Empty;
    public int period { get; set; }
    public int tran_no { get; set; }
    public int movement { get; set; }
    public DateTime tr_date { get; set; } = DateTime.MinValue;
    public string @ref { get; set; } = string.Empty;
    public int qty { get; set; }
    public decimal cost { get; set; }
    public string cur_qty { get; set; } = string.Empty;

    /// <summary>
    /// For example, "10;?;abc; 4" gives [10, 0, 0, 4], since int.TryParse allows the leading space.
    /// Null or empty cur_qty gives an empty list.
    /// </summary>
    public List<int> cur_qtyValues
    {
        get
        {
            if (!string.IsNullOrEmpty(this.cur_qty))
            {
                return this.cur_qty.Split(';')
                    .Where(s => !string.IsNullOrEmpty(s))
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?"
                        ? 0
                        : (int.TryParse(s, out var v) ? v : 0))
                    .ToList();
            }
            return new List<int>();
        }
    }
    /// <summary>
    /// Semicolon array of costs, parsed in the invariant culture by cur_costValues.
    /// </summary>
    public string cur_cost { get; set; } = string.Empty;

    /// <summary>
    /// Invariant-culture parsing with NumberStyles.Number turns "2.50;1,200;?" into [2.50, 1200,
    /// 0]. A comma decimal such as "2,5" is read as the thousands-grouped 25. "2;;3" gives two
    /// items.
    /// </summary>
    public List<decimal> cur_costValues
    {
        get
        {
            if (!string.IsNullOrEmpty(this.cur_cost))
            {
                return this.cur_cost.Split(';')
                    .Where(s => !string.IsNullOrEmpty(s))
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?"
                        ? 0m
                        : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v) ? v : 0m))
                    .ToList();
            }
            return new List<decimal>();
        }
    }
    public decimal surplus { get; set; }
    public decimal alloc { get; set; }
    public DateTime eff_date { get; set; } = DateTime.MinValue;
    public DateTime eff_datetime { get; set; } = DateTime.MinValue;

    internal static class Columns
    {
        public const string whse = "\"whse\"";
        public const string stk_code = "\"stk-code\"";
        public const string period = "\"period\"";
        public const string tran_no = "\"tran-no\"";
        public const string movement = "\"movement\"";
        public const string tr_date = "\"tr-date\"";
        public const string @ref = "\"ref\"";
        public const string qty = "\"qty\"";
        public const string cost = "\"cost\"";
        public const string cur_qty = "\"cur-qty\"";
        public const string cur_cost = "\"cur-cost\"";
        public const string surplus = "\"surplus\"";
        public const string alloc = "\"alloc\"";
        public const string eff_date = "\"eff-date\"";
        public const string eff_datetime = "\"eff-datetime\"";
    }
}
