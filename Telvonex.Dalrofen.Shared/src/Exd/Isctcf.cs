/*
 * Holds one stock batch header from PUB.isctcf: batch number and type, the batch totals for cost
 * and items next to the actual totals, the accounting period, a status string, and who recorded it
 * and when. The capture moment is stored in two columns, capt_date as a DateTime and capt_time as
 * a string. The class only carries values; nothing here compares the batch totals with the actual
 * totals or changes the status. Columns lists the quoted database names.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.isctcf
    /// Stock Batch Header. (Stores Transaction Capture File)
    /// </summary>

    [TableMetadata("PUB.isctcf", "exd", Description = "Stock Batch Header. (Stores Transaction Capture File)")]

    internal class Isctcf
    {
        /// <summary>
        /// ITEM BATCH NUMBER
        /// </summary>

        public int batch_no { get; set; }

        /// <summary>
        /// BATCH TOTAL(COST)
        /// </summary>

        public decimal batch_cost { get; set; }

        /// <summary>
        /// BATCH TOTAL(ITEMS)
        /// </summary>

        public int batch_qty { get; set; }

        /// <summary>
        /// BATCH DATE
        /// </summary>

        public DateTime batch_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// PERIOD NUMBER
        /// </summary>

        public int acc_period { get; set; }

        /// <summary>
        /// BATCH-TYPE
        /// </summary>

        public int batch_type { get; set; }

        public int seq_no_last { get; set; }

        /// <summary>
        /// ACTUAL TOTAL
        /// </summary>

        public decimal actual_tot { get; set; }

        /// <summary>
        /// ACTUAL QUANTITY
        /// </summary>

        public int actual_qty { get; set; }

        /// <summary>
        /// BATCH-STATUS
        /// </summary>

        public string batch_status { get; set; } = string.Empty;

        /// <summary>
        /// RECORDED BY ID
        /// </summary>

        public string pass_code { get; set; } = string.Empty;

        /// <summary>
        /// RECORDED ON DATE
        /// </summary>

        public DateTime capt_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// RECORDED ON TIME
        /// </summary>

        public string capt_time { get; set; } = string.Empty;

        /// <summary>
        /// Each constant is the quoted, hyphenated column name. batch_no uses the same "batch-no"
        /// spelling as Iscstf.batch_no, and pass_code the same "pass-code" as Reqauth.
        /// </summary>
        internal static class Columns
        {
            public const string batch_no = "\"batch-no\"";
            public const string batch_cost = "\"batch-cost\"";
            public const string batch_qty = "\"batch-qty\"";
            /// <summary>
            /// batch_date and capt_date are separate DateTime columns; both default to
            /// DateTime.MinValue on a new instance.
            /// </summary>
            public const string batch_date = "\"batch-date\"";
            public const string acc_period = "\"acc-period\"";
            public const string batch_type = "\"batch-type\"";
            public const string seq_no_last = "\"seq-no-last\"";
            public const string actual_tot = "\"actual-tot\"";
            public const string actual_qty = "\"actual-qty\"";
            public const string batch_status = "\"batch-status\"";
            public const string pass_code = "\"pass-code\"";
            public const string capt_date = "\"capt-date\"";
            /// <summary>
            /// capt_time is a string column, so no time parsing or validation happens on it here.
            /// </summary>
            public const string capt_time = "\"capt-time\"";
        }
    }
}
