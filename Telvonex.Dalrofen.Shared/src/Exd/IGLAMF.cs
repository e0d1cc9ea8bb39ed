/*
 * Maps one row of table PUB.iglamf to an object with one settable property per column. Integer,
 * decimal and boolean values default to zero or false, and every string starts as empty rather
 * than null. Property names follow the column names with hyphens turned into underscores, except
 * vat_percentage, whose column is VAT%. The nested Columns class pairs each property with its
 * quoted column name, so both lists must be edited together when a column is added or renamed.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglamf", "exd", Description = "General Ledger Masterfile. (General Ledger Account Master File)")]
    internal class Iglamf
    {
        #region Properties
        /// <summary>
        /// Held as decimal, the same type as acct_no in Iglabf, Iglbtf, Iglccb and Igldmp, so those
        /// values compare directly; Igldcf and Iglbdcf hold acct_no as a string instead.
        /// </summary>
        public decimal acct_no { get; set; }
        public int acct_type { get; set; }
        public int norm_bal { get; set; }
        public int category { get; set; }
        public string description { get; set; } = string.Empty;
        public decimal commit_bal { get; set; }
        /// <summary>
        /// The boolean properties here default to false, so a row that never sets them reads as
        /// false rather than as unknown.
        /// </summary>
        public bool recov_flag { get; set; }
        public int vote_no { get; set; }
        public int sub_vote_no { get; set; }
        public string desc_afr { get; set; } = string.Empty;
        public int sub_cat { get; set; }
        public bool sub_acc_ctrl { get; set; }
        public bool bal_sht_prt { get; set; }
        public bool ie_prt { get; set; }
        /// <summary>
        /// The property name differs from its column: the quoted name in Columns is VAT%, since a %
        /// sign cannot appear in a C# identifier.
        /// </summary>
        public decimal vat_percentage { get; set; }
        public int ine_main { get; set; }
        public string ine_ie { get; set; } = string.Empty;
        public int ine_sub { get; set; }
        public int ine_line { get; set; }
        public string link { get; set; } = string.Empty;
        public int company { get; set; }
        public int area { get; set; }
        public int branch { get; set; }
        public string upd_sys { get; set; } = string.Empty;
        public decimal sub_link { get; set; }
        public decimal old_acc { get; set; }
        public string pass_code { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string type { get; set; } = string.Empty;
        public int item { get; set; }
        public string variant { get; set; } = string.Empty;
        public bool me_ind { get; set; }
        public string sub_fun { get; set; } = string.Empty;
        public int gl_item { get; set; }
        public decimal tolerance { get; set; }
        public decimal vatpro { get; set; }
        public int direct { get; set; }
        public string tolerance_flag { get; set; } = string.Empty;
        public string gsr_item { get; set; } = string.Empty;
        public string gamap_spare1 { get; set; } = string.Empty;
        public string gamap_spare2 { get; set; } = string.Empty;
        public string gamap_spare3 { get; set; } = string.Empty;
        public string gamap_spare4 { get; set; } = string.Empty;
        public string cold_acct { get; set; } = string.Empty;
        public string vat_status { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string scoa_vc_code { get; set; } = string.Empty;
        #endregion

        #region Column Name Constants
        /// <summary>
        /// Each constant is wrapped in double quotes, making it a delimited identifier, so names
        /// with hyphens or a % sign, such as acct-no or VAT%, stay one column name.
        /// </summary>
        internal static class Columns
        {
            public const string acct_no = "\"acct-no\"";
            public const string acct_type = "\"acct-type\"";
            public const string norm_bal = "\"norm-bal\"";
            public const string category = "\"category\"";
            public const string description = "\"description\"";
            public const string commit_bal = "\"commit-bal\"";
            public const string recov_flag = "\"recov-flag\"";
            public const string vote_no = "\"vote-no\"";
            public const string sub_vote_no = "\"sub-vote-no\"";
            public const string desc_afr = "\"desc-afr\"";
            public const string sub_cat = "\"sub-cat\"";
            public const string sub_acc_ctrl = "\"sub-acc-ctrl\"";
            public const string bal_sht_prt = "\"bal-sht-prt\"";
            public const string ie_prt = "\"ie-prt\"";
            /// <summary>
            /// Without the quotes, the % sign here, like the hyphens elsewhere, would not be read
            /// as part of a name.
            /// </summary>
            public const string vat_percentage = "\"VAT%\"";
            public const string ine_main = "\"ine-main\"";
            public const string ine_ie = "\"ine-ie\"";
            public const string ine_sub = "\"ine-sub\"";
            public const string ine_line = "\"ine-line\"";
            public const string link = "\"link\"";
            public const string company = "\"company\"";
            public const string area = "\"area\"";
            public const string branch = "\"branch\"";
            public const string upd_sys = "\"upd-sys\"";
            public const string sub_link = "\"sub-link\"";
            public const string old_acc = "\"old-acc\"";
            public const string pass_code = "\"pass-code\"";
            public const string function = "\"function\"";
            public const string type = "\"type\"";
            public const string item = "\"item\"";
            public const string variant = "\"variant\"";
            public const string me_ind = "\"me-ind\"";
            public const string sub_fun = "\"sub-fun\"";
            public const string gl_item = "\"gl-item\"";
            public const string tolerance = "\"tolerance\"";
            public const string tolerance_flag = "\"tolerance-flag\"";
            public const string gsr_item = "\"gsr-item\"";
            public const string gamap_spare1 = "\"gamap-spare1\"";
            public const string gamap_spare2 = "\"gamap-spare2\"";
            public const string gamap_spare3 = "\"gamap-spare3\"";
            public const string gamap_spare4 = "\"gamap-spare4\"";
            public const string cold_acct = "\"cold-acct\"";
            /// <summary>
            /// vatpro and direct sit after cold_acct here, though their properties come earlier;
            /// the order of the constants has no effect, since each is reached by its own name.
            /// </summary>
            public const string vatpro = "\"vatpro\"";
            public const string direct = "\"direct\"";
            public const string vat_status = "\"vat-status\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            public const string fund = "\"fund\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string scoa_vc_code = "\"scoa-vc-code\"";
        }
        #endregion
    }
}
