/*
 * Maps one PUB.farcat row: an int code and descrip, a run of string fields (hist_cost through
 * acc_impair_rev), an eff_datetime, and int fields for fa_exp_type, old_cat and four gain/loss
 * exp_type codes. Each field has a quoted, hyphenated column name in Columns. Every property
 * starts at 0, string.Empty or DateTime.MinValue.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.farcat", "exd", Description = "Fixed Assets Category file - used with Class")]
    internal class Farcat
    {
        public int code { get; set; } = 0;
        public string descrip { get; set; } = string.Empty;
        /// <summary>
        /// hist_cost through acc_impair_rev are strings, not numbers. Their default is
        /// string.Empty, and nothing here parses or checks their content.
        /// </summary>
        public string hist_cost { get; set; } = string.Empty;
        public string reval_cost { get; set; } = string.Empty;
        public string acc_depn_hcost { get; set; } = string.Empty;
        public string acc_depn_rvcost { get; set; } = string.Empty;
        public string acc_impair { get; set; } = string.Empty;
        /// <summary>
        /// reval_NDR keeps its capitals in the column text ("reval-NDR"). Quoted identifiers are
        /// case-sensitive in standard SQL.
        /// </summary>
        public string reval_NDR { get; set; } = string.Empty;
        public string is_dep_hcost { get; set; } = string.Empty;
        public string is_dep_rvcost { get; set; } = string.Empty;
        public string reval_loss { get; set; } = string.Empty;
        public string fair_val_cost { get; set; } = string.Empty;
        public string acc_impair_rev { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to DateTime.MinValue, which sorts before every real DateTime.
        /// </summary>
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;
        /// <summary>
        /// fa_exp_type and the four gain/loss exp_type fields are separate ints. Setting one does
        /// not fill the others.
        /// </summary>
        public int fa_exp_type { get; set; } = 0;
        /// <summary>
        /// old_cat and old_descrip are independent of code and descrip. Nothing in this class
        /// copies one pair into the other.
        /// </summary>
        public int old_cat { get; set; } = 0;
        public string old_descrip { get; set; } = string.Empty;
        public int imp_gain_exp_type { get; set; } = 0;
        public int imp_loss_exp_type { get; set; } = 0;
        public int disp_gain_exp_type { get; set; } = 0;
        public int disp_loss_exp_type { get; set; } = 0;
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string descrip = "\"descrip\"";
            public const string hist_cost = "\"hist-cost\"";
            public const string reval_cost = "\"reval-cost\"";
            public const string acc_depn_hcost = "\"acc-depn-hcost\"";
            public const string acc_depn_rvcost = "\"acc-depn-rvcost\"";
            public const string acc_impair = "\"acc-impair\"";
            public const string reval_NDR = "\"reval-NDR\"";
            public const string is_dep_hcost = "\"is-dep-hcost\"";
            public const string is_dep_rvcost = "\"is-dep-rvcost\"";
            public const string reval_loss = "\"reval-loss\"";
            public const string fair_val_cost = "\"fair-val-cost\"";
            public const string acc_impair_rev = "\"acc-impair-rev\"";
            public const string eff_datetime = "\"eff-datetime\"";
            public const string fa_exp_type = "\"fa-exp-type\"";
            public const string old_cat = "\"old-cat\"";
            public const string old_descrip = "\"old-descrip\"";
            public const string imp_gain_exp_type = "\"imp-gain-exp-type\"";
            public const string imp_loss_exp_type = "\"imp-loss-exp-type\"";
            public const string disp_gain_exp_type = "\"disp-gain-exp-type\"";
            public const string disp_loss_exp_type = "\"disp-loss-exp-type\"";
        }
    }
}
