/*
 * Maps one row of table PUB.iglbtf: an account, a period per, seq_no and batch_no, a decimal
 * amount, several text fields, three DateTime values and currency fields. Every DateTime starts at
 * DateTime.MinValue and every string as empty, so unset fields read as those values rather than as
 * null. Columns holds each column's quoted name.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglbtf", "exd", Description = "General Ledger Transaction History File")]
    internal class Iglbtf
    {
        #region Properties
        /// <summary>
        /// A decimal, like acct_no in Iglabf and Iglamf, whereas Igldcf stores its acct_no as a
        /// string.
        /// </summary>
        public decimal acct_no { get; set; }
        public int per { get; set; }
        public int seq_no { get; set; }
        public int batch_no { get; set; }
        public decimal amount { get; set; }
        public string description { get; set; } = string.Empty;
        public string reference { get; set; } = string.Empty;
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public int company { get; set; }
        public string signon { get; set; } = string.Empty;
        public int bal_year { get; set; }
        public string reason { get; set; } = string.Empty;
        public int type { get; set; }
        public string flag { get; set; } = string.Empty;
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        /// <summary>
        /// Kept separately from eff_date; nothing here keeps the two in step, so each holds
        /// whatever was read for its own column.
        /// </summary>
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;
        public string mScoaLedger { get; set; } = string.Empty;
        /// <summary>
        /// curr_code, xchg_rate and curr_amount are plain stored values; nothing here derives
        /// curr_amount from amount and xchg_rate.
        /// </summary>
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; }
        public decimal curr_amount { get; set; }
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string acct_no = "\"acct-no\"";
            public const string per = "\"per\"";
            public const string seq_no = "\"seq-no\"";
            public const string amount = "\"amount\"";
            public const string description = "\"description\"";
            public const string reference = "\"reference\"";
            public const string tr_date = "\"tr-date\"";
            public const string eff_date = "\"eff-date\"";
            public const string company = "\"company\"";
            public const string signon = "\"signon\"";
            public const string batch_no = "\"batch-no\"";
            public const string bal_year = "\"bal-year\"";
            public const string reason = "\"reason\"";
            public const string type = "\"type\"";
            public const string flag = "\"flag\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            public const string eff_datetime = "\"eff-datetime\"";
            /// <summary>
            /// Kept in mixed case inside the quotes, matching the property name.
            /// </summary>
            public const string mScoaLedger = "\"mScoaLedger\"";
            /// <summary>
            /// This and the next two column names keep underscores, curr_code rather than
            /// curr-code, so they cannot be made by swapping a property's underscores for hyphens.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
        #endregion
    }
}
