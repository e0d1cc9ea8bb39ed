/*
 * Maps a PUB.procof row of general settings: address and contact text, VAT flags and a percentage,
 * database and directory paths, a group of batch-deletion booleans, and a company number. Property
 * names use underscores. The nested Columns class gives each column's quoted, hyphenated name, and
 * the nested MaxWidths class holds one width constant for each string property. The int, decimal
 * and bool properties have no MaxWidths entry.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// Promun General Parameters. (Control File)
    /// </summary>
    [TableMetadata("PUB.procof", "promun", Description = "Promun General Parameters. (Control File)")]
    internal class Procof
    {
        public string cof_desc { get; set; } = string.Empty;
        public string acct_format { get; set; } = string.Empty;
        public string addr1 { get; set; } = string.Empty;
        public string addr2 { get; set; } = string.Empty;
        public string addr3 { get; set; } = string.Empty;
        public string pcode { get; set; } = string.Empty;
        public bool prt_vat { get; set; }
        public decimal std_vat_pcnt { get; set; }
        public string vat_reg_no { get; set; } = string.Empty;
        public string co_code { get; set; } = string.Empty;
        public string country { get; set; } = string.Empty;
        public string dbase { get; set; } = string.Empty;
        public string db_desc { get; set; } = string.Empty;
        public string db_dir { get; set; } = string.Empty;
        public string bk_dev { get; set; } = string.Empty;
        public string src_dir { get; set; } = string.Empty;
        public string obj_dir { get; set; } = string.Empty;
        /// <summary>
        /// db_mode and enq_mode are booleans, so each can hold only two states.
        /// </summary>
        public bool db_mode { get; set; }
        public bool multi_company { get; set; }
        public decimal prime_rate { get; set; }
        public string db_par { get; set; } = string.Empty;
        /// <summary>
        /// template is an int, so it has no MaxWidths entry.
        /// </summary>
        public int template { get; set; }
        public bool enq_mode { get; set; }
        public bool bat_flag { get; set; }
        /// <summary>
        /// batch_delete is followed by eight flags, from rec_btch_del to hr_btch_del. All are plain
        /// booleans that default to false, and nothing in this class links the general flag to the
        /// specific ones.
        /// </summary>
        public bool batch_delete { get; set; }
        public bool rec_btch_del { get; set; }
        public bool dr_btch_del { get; set; }
        public bool crd_btch_del { get; set; }
        public bool igl_btch_del { get; set; }
        public bool csh_btch_del { get; set; }
        public bool isc_btch_del { get; set; }
        public bool vc_btch_del { get; set; }
        public bool hr_btch_del { get; set; }
        public bool control_sessions { get; set; }
        public string email { get; set; } = string.Empty;
        /// <summary>
        /// link_no is a decimal, unlike company, which is an int.
        /// </summary>
        public decimal link_no { get; set; }
        public int company { get; set; }

		/// <summary>
		/// Each constant wraps the hyphenated name in double quotes, so std_vat_pcnt becomes
		/// "std-vat-pcnt". Names without an underscore, such as dbase, are only quoted.
		/// </summary>
		internal static class Columns
	    {
			public const string cof_desc = "\"cof-desc\"";
		    public const string acct_format = "\"acct-format\"";
		    public const string addr1 = "\"addr1\"";
		    public const string addr2 = "\"addr2\"";
		    public const string addr3 = "\"addr3\"";
		    public const string pcode = "\"pcode\"";
		    public const string prt_vat = "\"prt-vat\"";
		    public const string std_vat_pcnt = "\"std-vat-pcnt\"";
		    public const string vat_reg_no = "\"vat-reg-no\"";
		    public const string co_code = "\"co-code\"";
		    public const string country = "\"country\"";
		    public const string dbase = "\"dbase\"";
		    public const string db_desc = "\"db-desc\"";
		    public const string db_dir = "\"db-dir\"";
		    public const string bk_dev = "\"bk-dev\"";
		    public const string src_dir = "\"src-dir\"";
		    public const string obj_dir = "\"obj-dir\"";
		    public const string db_mode = "\"db-mode\"";
		    public const string multi_company = "\"multi-company\"";
		    public const string prime_rate = "\"prime-rate\"";
		    public const string db_par = "\"db-par\"";
		    public const string template = "\"template\"";
		    public const string enq_mode = "\"enq-mode\"";
		    public const string bat_flag = "\"bat-flag\"";
		    public const string batch_delete = "\"batch-delete\"";
		    public const string rec_btch_del = "\"rec-btch-del\"";
		    public const string dr_btch_del = "\"dr-btch-del\"";
		    public const string crd_btch_del = "\"crd-btch-del\"";
		    public const string igl_btch_del = "\"igl-btch-del\"";
		    public const string csh_btch_del = "\"csh-btch-del\"";
		    public const string isc_btch_del = "\"isc-btch-del\"";
		    public const string vc_btch_del = "\"vc-btch-del\"";
		    public const string hr_btch_del = "\"hr-btch-del\"";
		    public const string control_sessions = "\"control-sessions\"";
		    public const string email = "\"email\"";
		    public const string link_no = "\"link-no\"";
		    public const string company = "\"company\"";
	    }

		/// <summary>
		/// These constants share the property names, so a string's limit is found under the same
		/// identifier; for example, MaxWidths.co_code is 6 and MaxWidths.db_par is 620. Nothing in
		/// this class applies them to the property setters.
		/// </summary>
		internal static class MaxWidths
	    {
			public const int cof_desc = 60;
		    public const int acct_format = 190;
		    /// <summary>
		    /// The address widths differ: addr1 allows 60, while addr2 and addr3 allow 50.
		    /// </summary>
		    public const int addr1 = 60;
		    public const int addr2 = 50;
		    public const int addr3 = 50;
		    public const int pcode = 8;
		    public const int vat_reg_no = 30;
		    public const int co_code = 6;
		    /// <summary>
		    /// country, at 2, is the smallest limit here, and db_par, at 620, is the largest.
		    /// </summary>
		    public const int country = 2;
		    public const int dbase = 180;
		    public const int db_desc = 320;
		    public const int db_dir = 40;
		    public const int bk_dev = 40;
		    public const int src_dir = 60;
		    public const int obj_dir = 60;
		    public const int db_par = 620;
		    public const int email = 60;
	    }
	}
}
