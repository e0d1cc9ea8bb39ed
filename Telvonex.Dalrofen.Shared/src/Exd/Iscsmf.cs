/*
 * Holds one stock masterfile row from PUB.iscsmf, tagged with table and schema "exd" through
 * TableMetadata, with scalar columns mapped to same-named properties. Six columns (qty, cost,
 * bfc_qty, bfc_cost, thf_bfc_qty, thf_bfc_cost) hold semicolon-separated bucket strings. Each has
 * a read-only companion property that parses the string into a list every time it is read. The
 * nested Columns class gives the database spelling of each stored column, quoted and hyphenated,
 * so query text can name them exactly. Nothing here loads, saves or validates; the class only
 * carries values and parses buckets.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.iscsmf
    /// Stock Masterfile. (Stores Master File)
    /// </summary>

    [TableMetadata("PUB.iscsmf", "exd", Description = "Stock Masterfile. (Stores Master File)")]

    internal class Iscsmf
    {
        /// <summary>
        /// Warehouse
        /// </summary>

        public int whse { get; set; }

        /// <summary>
        /// Stock Code/Item Code
        /// </summary>

        public string stk_code { get; set; } = string.Empty;

        /// <summary>
        /// Stock Description
        /// </summary>

        public string descrip { get; set; } = string.Empty;

        /// <summary>
        /// Minimum Level
        /// </summary>

        public int reorder { get; set; }

        /// <summary>
        /// Maximum Level
        /// </summary>

        public int max_level { get; set; }

        /// <summary>
        /// Buckets Of Numbers Of Items In The Stock
        /// </summary>

        public string qty { get; set; } = string.Empty;

        /// <summary>
        /// This field returns the qty split into a List<int>
        /// </summary>
        public List<int> qtyValues
        {
            // Computed from qty on every access with no cache, so each read splits and parses
            // again and returns a fresh list. Changing that list never writes back to qty, and the
            // property has no entry in Columns.
            get
            {
                // Both null and the default empty string skip parsing and yield an empty list, so
                // callers can check Count without a null test.
                if (!string.IsNullOrEmpty(qty))
                {
                    // Empty pieces are dropped and the rest become ints in order, with "?", blank
                    // or unparseable text read as 0. Example: "4;?;;x;12" splits to
                    // "4","?","x","12" and gives [4,0,0,12], four items not five, so a dropped
                    // empty piece shifts later buckets left by one. A piece of only spaces is
                    // kept, reads 0 and holds its place. int.TryParse takes whole numbers only, so
                    // "2.5" or "1,000" read as 0, and so does a value outside the int range.
                    return (List<int>?)qty.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var n) ? n : 0)
                        .ToList() ?? new List<int>();
                }
                // Reached for null or empty qty; a new empty list is made on each call.
                return new List<int>();
            }
        }

        /// <summary>
        /// Buckets Of Cost Of Items In The Stock
        /// </summary>

        public string cost { get; set; } = string.Empty;

        /// <summary>
        /// This field returns the cost split into a List<decimal>
        /// </summary>
        public List<decimal> costValues
        {
            // Has the same fresh-list, no-write-back behaviour as qtyValues, but works over cost
            // and gives decimal results.
            get
            {
                // Null or the default empty cost gives an empty list rather than null.
                if (!string.IsNullOrEmpty(cost))
                {
                    // Decimal pieces use NumberStyles.Number with the invariant culture, so a dot
                    // is always the decimal point and commas are group separators, whatever the
                    // machine's locale. Example: "12.50;1,200.75;?;;-3" gives [12.50, 1200.75, 0,
                    // -3]. "1e3" has an exponent, which Number does not allow, so it reads as 0.
                    return (List<decimal>?)cost.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var n) ? n : 0)
                        .ToList() ?? new List<decimal>();
                }
                // Reached for null or empty cost.
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Last Transaction Date
        /// </summary>

        public DateTime last_tr_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Back To Back Quantity
        /// </summary>

        public int bf_qty { get; set; }

        /// <summary>
        /// Back To Back Quantities In
        /// </summary>

        public string bfc_qty { get; set; } = string.Empty;

        /// <summary>
        /// This field returns the bfc_qty split into a List<int>
        /// </summary>
        public List<int> bfc_qtyValues
        {
            // Parses bfc_qty with exactly the int rules of qtyValues, so zero-filling and dropped
            // empty pieces behave the same in both lists.
            get
            {
                // Null or empty bfc_qty yields an empty list.
                if (!string.IsNullOrEmpty(bfc_qty))
                {
                    return (List<int>?)bfc_qty.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var n) ? n : 0)
                        .ToList() ?? new List<int>();
                }
                return new List<int>();
            }
        }

        /// <summary>
        /// Back To Back Costs In
        /// </summary>

        public string bfc_cost { get; set; } = string.Empty;

        /// <summary>
        /// This field returns the bfc_cost split into a List<decimal>
        /// </summary>
        public List<decimal> bfc_costValues
        {
            // Parses bfc_cost with the same invariant decimal rules as costValues, so a cost
            // string written with dot decimals reads the same on any locale.
            get
            {
                // Null or empty bfc_cost yields an empty list.
                if (!string.IsNullOrEmpty(bfc_cost))
                {
                    return (List<decimal>?)bfc_cost.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var n) ? n : 0)
                        .ToList() ?? new List<decimal>();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Issue Transactions
        /// </summary>

        public int ins { get; set; }

        /// <summary>
        /// Receipt Transactions
        /// </summary>

        public int outs { get; set; }

        /// <summary>
        /// Maximum Capacity
        /// </summary>

        public int cap_qty { get; set; }

        /// <summary>
        /// Category
        /// </summary>

        public string category { get; set; } = string.Empty;

        /// <summary>
        /// Sub Category
        /// </summary>
        
        public string sub_category { get; set; } = string.Empty;

        /// <summary>
        /// Unit Description
        /// </summary>

        public string unit_desc { get; set; } = string.Empty;

        /// <summary>
        /// Additional Pcnt For Admin
        /// </summary>

        public decimal admin_pcnt { get; set; }

        /// <summary>
        /// Last Unit Cost
        /// </summary>

        public decimal last_cost { get; set; }

        /// <summary>
        /// Tc Transaction Issue Qty
        /// </summary>

        public int tcf_issue { get; set; }

        /// <summary>
        /// Add Fuel
        /// </summary>

        public bool add_fuel { get; set; }

        /// <summary>
        /// Commited Qty.
        /// </summary>

        public int cmm_qty { get; set; }

        /// <summary>
        /// Committed A/c Cost.
        /// </summary>

        public decimal cmm_cost { get; set; }

        /// <summary>
        /// Secondary Qty Info.
        /// </summary>

        public int on_req { get; set; }

        /// <summary>
        /// Transfer Backorder Transaction Number
        /// </summary>

        public string thf_bfc_qty { get; set; } = string.Empty;

        /// <summary>
        /// This field returns the thf_bfc_qty split into a List<int>
        /// </summary>
        public List<int> thf_bfc_qtyValues
        {
            // Parses thf_bfc_qty with the int rules of qtyValues; a piece such as "2.0" fails the
            // whole-number parse and becomes 0.
            get
            {
                if (!string.IsNullOrEmpty(thf_bfc_qty))
                {
                    return (List<int>?)thf_bfc_qty.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var n) ? n : 0)
                        .ToList() ?? new List<int>();
                }
                return new List<int>();
            }
        }

        /// <summary>
        /// Transfer Backorder Transaction Cost
        /// </summary>

        public string thf_bfc_cost { get; set; } = string.Empty;

        /// <summary>
        /// This field returns the thf_bfc_cost split into a List<decimal>
        /// </summary>
        public List<decimal> thf_bfc_costValues
        {
            // Parses thf_bfc_cost with the invariant decimal rules of costValues; each read builds
            // a new list.
            get
            {
                if (!string.IsNullOrEmpty(thf_bfc_cost))
                {
                    return (List<decimal>?)thf_bfc_cost.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var n) ? n : 0)
                        .ToList() ?? new List<decimal>();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Transfer Transaction Number
        /// </summary>

        public int thf_tran { get; set; }

        /// <summary>
        /// Last Store Transaction
        /// </summary>

        public int last_stf { get; set; }

        /// <summary>
        /// stk-code as a number
        /// </summary>
        
        public int stk_code_n { get; set; }

        /// <summary>
        /// Sub-Category 2
        /// </summary>

        public string subcat2 { get; set; } = string.Empty;

        /// <summary>
        /// Sub-Category 3
        /// </summary>

        public string subcat3 { get; set; } = string.Empty;

        /// <summary>
        /// Sub-Category 1
        /// </summary>

        public string subcat1 { get; set; } = string.Empty;

        /// <summary>
        /// Sub-Category 4
        /// </summary>

        public string subcat4 { get; set; } = string.Empty;

        /// <summary>
        /// Sub-Category 5
        /// </summary>

        public string subcat5 { get; set; } = string.Empty;

        /// <summary>
        /// Expected usage within project periods
        /// </summary>

        public int limit { get; set; }

        /// <summary>
        /// Maps each stored property to its column name in PUB.iscsmf. Underscores become hyphens
        /// and the name is wrapped in double quotes, as SQL needs for identifiers containing
        /// hyphens. The parsed *Values properties have no entry because they are not columns.
        /// </summary>
        internal static class Columns
        {
            public const string whse = "\"whse\"";
            /// <summary>
            /// Shows the mapping: property stk_code is column "stk-code". The constant's value
            /// includes the quote characters themselves, so it can be pasted straight into query
            /// text.
            /// </summary>
            public const string stk_code = "\"stk-code\"";
            public const string descrip = "\"descrip\"";
            public const string reorder = "\"reorder\"";
            public const string max_level = "\"max-level\"";
            /// <summary>
            /// This is the raw bucket string column; qtyValues reads from it.
            /// </summary>
            public const string qty = "\"qty\"";
            public const string cost = "\"cost\"";
            public const string bf_qty = "\"bf-qty\"";
            public const string ins = "\"ins\"";
            public const string outs = "\"outs\"";
            public const string cap_qty = "\"cap-qty\"";
            public const string last_tr_date = "\"last-tr-date\"";
            public const string bfc_qty = "\"bfc-qty\"";
            public const string bfc_cost = "\"bfc-cost\"";
            public const string admin_pcnt = "\"admin-pcnt\"";
            public const string last_cost = "\"last-cost\"";
            public const string tcf_issue = "\"tcf-issue\"";
            public const string add_fuel = "\"add-fuel\"";
            public const string cmm_qty = "\"cmm-qty\"";
            public const string cmm_cost = "\"cmm-cost\"";
            public const string thf_bfc_qty = "\"thf-bfc-qty\"";
            public const string thf_bfc_cost = "\"thf-bfc-cost\"";
            public const string thf_tran = "\"thf-tran\"";
            public const string last_stf = "\"last-stf\"";
            /// <summary>
            /// stk_code_n keeps both hyphens in its column name, "stk-code-n".
            /// </summary>
            public const string stk_code_n = "\"stk-code-n\"";
            public const string category = "\"category\"";
            public const string sub_category = "\"sub-category\"";
            public const string unit_desc = "\"unit-desc\"";
            public const string on_req = "\"on-req\"";
            public const string subcat2 = "\"subcat2\"";
            public const string subcat3 = "\"subcat3\"";
            public const string subcat1 = "\"subcat1\"";
            public const string subcat4 = "\"subcat4\"";
            public const string subcat5 = "\"subcat5\"";
            public const string limit = "\"limit\"";
        }
    }
}
