/*
 * Holds one stock take row from PUB.iscstk: a cycle number, warehouse and stock code, the counted
 * quantity with a reason for any difference, and a qty and cost pair. All values are plain
 * scalars, so unlike Iscsmf there are no bucket strings to parse.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for "iscstk"
    /// Stock Take File
    /// </summary>

    [TableMetadata("PUB.iscstk", "exd", Description = "Stock Take File")]

    internal class Iscstk
    {
        /// <summary>
        /// Stock Take Date
        /// </summary>

        public int stk_take_cycle { get; set; }

        /// <summary>
        /// Warehouse
        /// </summary>

        public int whse { get; set; }

        /// <summary>
        /// Stock Code/Item Code
        /// </summary>

        public string stk_code { get; set; } = string.Empty;

        /// <summary>
        /// Actual Qty
        /// </summary>

        public int stk_take_qty { get; set; }

        /// <summary>
        /// Reason
        /// </summary>

        public string diff_reason { get; set; } = string.Empty;

        /// <summary>
        /// Qty.
        /// </summary>

        public int qty { get; set; }

        /// <summary>
        /// COST
        /// </summary>

        public decimal cost { get; set; }

        /// <summary>
        /// Quoted, hyphenated column names, for example stk_take_qty maps to "stk-take-qty" and
        /// diff_reason to "diff-reason".
        /// </summary>
        internal static class Columns
        {
            public const string stk_take_cycle = "\"stk-take-cycle\"";
            public const string whse = "\"whse\"";
            public const string stk_code = "\"stk-code\"";
            public const string stk_take_qty = "\"stk-take-qty\"";
            public const string diff_reason = "\"diff-reason\"";
            public const string qty = "\"qty\"";
            public const string cost = "\"cost\"";
        }
    }
}
