/*
 * Maps one PUB.farbmf row onto 30 typed properties, each paired in order with a quoted SQL column
 * name in the nested Columns class. Many names repeat those in Faramf (code, dept, supplier,
 * acq_date, orig_cost, residual_val, asset_flag and others) with the same C# types. Values can
 * therefore be copied field by field between the two classes without conversion. All properties
 * start at neutral values, and none is null.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.farbmf", "exd", Description = "Fixed Assets Budget Master File. ( Fixed Assets Budget Master File)")]
    internal class Farbmf
    {
        public int company { get; set; } = 0;
        /// <summary>
        /// acct_no is decimal, while Farcapjnl.acct_no_from and acct_no_to are strings. Moving an
        /// account number between them needs formatting or parsing.
        /// </summary>
        public decimal acct_no { get; set; } = 0;
        public int bal_year { get; set; } = 0;
        public int seq_no { get; set; } = 0;
        /// <summary>
        /// The @ escapes the C# keyword class. The matching constant is Columns.@class.
        /// </summary>
        public int @class { get; set; } = 0;
        public string type { get; set; } = string.Empty;
        public string descrip { get; set; } = string.Empty;
        public int qty { get; set; } = 0;
        /// <summary>
        /// est_amount is decimal while qty is int. Any per-unit figure such as est_amount / qty
        /// needs a check for a zero qty, which is the default.
        /// </summary>
        public decimal est_amount { get; set; } = 0;
        public bool newbudget { get; set; } = false;
        public string src { get; set; } = string.Empty;
        public decimal code { get; set; } = 0;
        public int dept { get; set; } = 0;
        public string supplier { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to DateTime.MinValue rather than null. Test against that value to find an unset
        /// date.
        /// </summary>
        public DateTime acq_date { get; set; } = DateTime.MinValue;
        public decimal orig_cost { get; set; } = 0;
        public string ref_no { get; set; } = string.Empty;
        public string voucher { get; set; } = string.Empty;
        public string comments { get; set; } = string.Empty;
        public string bk_deprec_tp { get; set; } = string.Empty;
        public int line { get; set; } = 0;
        public int orig_line { get; set; } = 0;
        public decimal residual_val { get; set; } = 0;
        public string gfs_func { get; set; } = string.Empty;
        public string gfs_item { get; set; } = string.Empty;
        public string gfs_sub_func { get; set; } = string.Empty;
        public string ncr { get; set; } = string.Empty;
        public int code_replace { get; set; } = 0;
        public bool basic_service { get; set; } = false;
        public string asset_flag { get; set; } = string.Empty;
        /// <summary>
        /// Each constant is the property name with underscores changed to hyphens and wrapped in
        /// double quotes, for example bal_year becoming "bal-year". This form can be placed in SQL
        /// as a quoted identifier.
        /// </summary>
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string acct_no = "\"acct-no\"";
            public const string bal_year = "\"bal-year\"";
            public const string seq_no = "\"seq-no\"";
            public const string @class = "\"class\"";
            public const string type = "\"type\"";
            public const string descrip = "\"descrip\"";
            public const string qty = "\"qty\"";
            public const string est_amount = "\"est-amount\"";
            public const string newbudget = "\"newbudget\"";
            public const string src = "\"src\"";
            public const string code = "\"code\"";
            public const string dept = "\"dept\"";
            public const string supplier = "\"supplier\"";
            public const string acq_date = "\"acq-date\"";
            public const string orig_cost = "\"orig-cost\"";
            public const string ref_no = "\"ref-no\"";
            public const string voucher = "\"voucher\"";
            public const string comments = "\"comments\"";
            public const string bk_deprec_tp = "\"bk-deprec-tp\"";
            public const string line = "\"line\"";
            public const string orig_line = "\"orig-line\"";
            public const string residual_val = "\"residual-val\"";
            public const string gfs_func = "\"gfs-func\"";
            public const string gfs_item = "\"gfs-item\"";
            public const string gfs_sub_func = "\"gfs-sub-func\"";
            public const string ncr = "\"ncr\"";
            public const string code_replace = "\"code-replace\"";
            public const string basic_service = "\"basic-service\"";
            public const string asset_flag = "\"asset-flag\"";
        }
    }
}
