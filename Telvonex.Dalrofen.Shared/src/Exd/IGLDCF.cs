/*
 * Maps one row of table PUB.igldcf: a source, batch_no and seq_no, a date, an account, an amount,
 * many numeric and text fields and currency fields. Strings start as empty, numbers at zero,
 * vc_flag at false and trn_date at DateTime.MinValue, so no string is null unless a caller sets it
 * so. Columns pairs each property with its quoted column name, with hyphens where the properties
 * use underscores, apart from the three currency columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.igldcf", "exd", Description = "General Ledger Batch Line . (General Ledger Detail Transaction File)")]
    internal class Igldcf
    {
        #region Properties
        public string source { get; set; } = string.Empty;
        public int batch_no { get; set; }
        public int seq_no { get; set; }
        public DateTime trn_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// Stored as a string, while gl_acct and acc2 on the same row are decimals, as is acct_no
        /// in Iglabf and Iglbtf; comparing them needs a conversion.
        /// </summary>
        public string acct_no { get; set; } = string.Empty;
        public bool vc_flag { get; set; }
        public decimal amount { get; set; }
        public string reference { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        public decimal qty { get; set; }
        public decimal odometer { get; set; }
        /// <summary>
        /// dw_no, sanction_no and activity are ints, the same types as Igldwf.dw_no,
        /// Igldsf.sanction_no and Iglasf.activity_no, so they compare with those values directly.
        /// </summary>
        public int dw_no { get; set; }
        public int sanction_no { get; set; }
        public int activity { get; set; }
        public int company { get; set; }
        public int scheme { get; set; }
        public decimal acc2 { get; set; }
        public int pay_no { get; set; }
        public string rec_status { get; set; } = string.Empty;
        public decimal link_no { get; set; }
        public string order_no { get; set; } = string.Empty;
        public decimal gl_acct { get; set; }
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        public string curr_code { get; set; } = string.Empty;
        /// <summary>
        /// No property derives curr_amount from amount and xchg_rate; all three hold what was read.
        /// </summary>
        public decimal xchg_rate { get; set; } 
        public decimal curr_amount { get; set; }
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string source = "\"source\"";
            public const string batch_no = "\"batch-no\"";
            public const string seq_no = "\"seq-no\"";
            public const string trn_date = "\"trn-date\"";
            public const string acct_no = "\"acct-no\"";
            public const string vc_flag = "\"vc-flag\"";
            public const string amount = "\"amount\"";
            public const string reference = "\"reference\"";
            public const string description = "\"description\"";
            public const string qty = "\"qty\"";
            public const string odometer = "\"odometer\"";
            public const string dw_no = "\"dw-no\"";
            public const string sanction_no = "\"sanction-no\"";
            public const string activity = "\"activity\"";
            public const string company = "\"company\"";
            public const string scheme = "\"scheme\"";
            public const string acc2 = "\"acc2\"";
            public const string pay_no = "\"pay-no\"";
            public const string rec_status = "\"rec-status\"";
            public const string link_no = "\"link-no\"";
            public const string order_no = "\"order-no\"";
            public const string gl_acct = "\"gl-acct\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            /// <summary>
            /// These three column names keep underscores, unlike the hyphenated ones above, so each
            /// name must be copied exactly rather than made by replacing underscores with hyphens.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
        #endregion
    }
}
