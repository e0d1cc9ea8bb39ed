/*
 * Holds one stock history row from PUB.iscstf: a single transaction of one stock code in one
 * warehouse, with its transaction number, quantity, cost, dates, period and ledger coding fields.
 * Two columns, cur_qty and cur_cost, are semicolon-separated bucket strings. Read-only getters
 * parse them into lists on every read, using the same rules as the Iscsmf bucket getters. The
 * nested Columns class gives each stored column's quoted, hyphenated database name. The class
 * carries values only and does no loading, saving or validation.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.iscstf
    /// Stock History File. (Stores Monthly Transaction File)
    /// </summary>

    [TableMetadata("PUB.iscstf", "exd", Description = "Stock History File. (Stores Monthly Transaction File)")]

    internal class Iscstf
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
        /// Stock Transaction Number
        /// </summary>

        public int tran_no { get; set; }

        /// <summary>
        /// Transaction Movement Type
        /// </summary>

        public int movement { get; set; }

        /// <summary>
        /// Transaction Date
        /// </summary>

        public DateTime tr_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Reference
        /// </summary>

        public string @ref { get; set; } = string.Empty;

        /// <summary>
        /// Transaction Cost Of Item In A/C Currency
        /// </summary>

        public decimal cost { get; set; }

        /// <summary>
        /// Quantity Of Item In The Transaction
        /// </summary>

        public int qty { get; set; }

        /// <summary>
        /// Buckets Of Quantities Of Items In A Stock
        /// </summary>

        public string cur_qty { get; set; } = string.Empty;

        /// <summary>
        /// This field returns the cur_qty split into a List<int>
        /// </summary>
        public List<int> cur_qtyValues
        {
            // Builds a new list from cur_qty on each access; editing that list leaves cur_qty
            // unchanged.
            get
            {
                // Null or empty cur_qty returns an empty list rather than null.
                if (!string.IsNullOrEmpty(cur_qty))
                {
                    // Empty pieces are dropped, and "?", blank or non-integer pieces become 0.
                    // Example: "7;?;;3" gives [7,0,3], three entries, not four.
                    return (List<int>?)cur_qty.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var n) ? n : 0)
                        .ToList() ?? new List<int>();
                }
                // Reached for null or empty cur_qty.
                return new List<int>();
            }
        }

        /// <summary>
        /// Buckets Of Cost Of Items In A Stock
        /// </summary>

        public string cur_cost { get; set; } = string.Empty;

        /// <summary>
        /// This field returns the cur_cost split into a List<decimal>
        /// </summary>
        public List<decimal> cur_costValues
        {
            // Builds a new list of decimals from cur_cost on each access, with no cache.
            get
            {
                if (!string.IsNullOrEmpty(cur_cost))
                {
                    // Decimals parse with the invariant culture, so "1,250.5;?" gives [1250.5, 0]
                    // on any locale. A comma-decimal piece like "2,5" is read with the comma as a
                    // group separator and yields 25.
                    return (List<decimal>?)cur_cost.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var n) ? n : 0)
                        .ToList() ?? new List<decimal>();
                }
                // Reached for null or empty cur_cost.
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Surplus of material returned
        /// </summary>

        public decimal surplus { get; set; }

        /// <summary>
        /// Qty. Allocated To Back Orders
        /// </summary>

        public decimal alloc { get; set; }

        /// <summary>
        /// Accounting Period
        /// </summary>

        public int period { get; set; }

        /// <summary>
        /// Authority
        /// </summary>

        public string auth { get; set; } = string.Empty;

        /// <summary>
        /// Captured By
        /// </summary>

        public string signon { get; set; } = string.Empty;

        /// <summary>
        /// Effective Date
        /// </summary>

        public DateTime eff_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Link To Gordal
        /// </summary>

        public decimal link_no { get; set; }

        /// <summary>
        /// Employee No
        /// </summary>

        public int emp_code { get; set; }

        /// <summary>
        /// Batch Number
        /// </summary>

        public int batch_no { get; set; }

        /// <summary>
        /// Capture Code
        /// </summary>

        public string capt_code { get; set; } = string.Empty;

        public int account { get; set; }

        /// <summary>
        /// Client branch number
        /// </summary>

        public int br_code { get; set; }

        /// <summary>
        /// Ledger Account
        /// </summary>

        public string nproject { get; set; } = string.Empty;

        /// <summary>
        /// Region
        /// </summary>

        public string region { get; set; } = string.Empty;

        /// <summary>
        /// Sub Ledger Account
        /// </summary>

        public string ncosting { get; set; } = string.Empty;

        /// <summary>
        /// Fund
        /// </summary>

        public string fund { get; set; } = string.Empty;

        /// <summary>
        /// Program
        /// </summary>

        public string function { get; set; } = string.Empty;

        /// <summary>
        /// Votehead
        /// </summary>

        public string nfunction { get; set; } = string.Empty;

        /// <summary>
        /// Item
        /// </summary>

        public string nitem { get; set; } = string.Empty;

        /// <summary>
        /// eff_datetime is a column separate from eff_date; both start at DateTime.MinValue on a
        /// new instance.
        /// </summary>
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Capitalized Transactions
        /// </summary>

        public string alloc2 { get; set; } = string.Empty;

        /// <summary>
        /// Holds the quoted database name of each stored column of PUB.iscstf. Underscores in
        /// property names become hyphens, as in tran_no to "tran-no".
        /// </summary>
        internal static class Columns
        {
            public const string whse = "\"whse\"";
            public const string stk_code = "\"stk-code\"";
            public const string tran_no = "\"tran-no\"";
            public const string movement = "\"movement\"";
            public const string tr_date = "\"tr-date\"";
            /// <summary>
            /// The @ lets the C# keyword ref serve as a constant and property name; the column
            /// itself is plain "ref".
            /// </summary>
            public const string @ref = "\"ref\"";
            public const string cost = "\"cost\"";
            public const string qty = "\"qty\"";
            public const string cur_qty = "\"cur-qty\"";
            public const string cur_cost = "\"cur-cost\"";
            public const string surplus = "\"surplus\"";
            public const string alloc = "\"alloc\"";
            public const string period = "\"period\"";
            public const string auth = "\"auth\"";
            public const string signon = "\"signon\"";
            public const string eff_date = "\"eff-date\"";
            public const string link_no = "\"link-no\"";
            public const string emp_code = "\"emp-code\"";
            public const string batch_no = "\"batch-no\"";
            public const string capt_code = "\"capt-code\"";
            public const string account = "\"account\"";
            public const string br_code = "\"br-code\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            public const string eff_datetime = "\"eff-datetime\"";
            /// <summary>
            /// alloc2 keeps its digit with no hyphen, matching the column "alloc2".
            /// </summary>
            public const string alloc2 = "\"alloc2\"";
        }
    }
}
