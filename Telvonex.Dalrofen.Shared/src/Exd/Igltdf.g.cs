using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.igltdf", "exd", Description = "General Ledger Transaction File. (General Ledger Transaction History File)")]
internal class Igltdf
{
	public decimal acct_no { get; set; }
	public int per { get; set; }
	public string source { get; set; } = string.Empty;
	public int batch_no { get; set; }
	public int seq_no { get; set; }
	public decimal amount { get; set; }
	public string description { get; set; } = string.Empty;
	public string reference { get; set; } = string.Empty;
	public DateTime datex { get; set; }
	public int rec_no { get; set; }
	public int dw_no { get; set; }
	public int sanction_no { get; set; }
	public int activity { get; set; }
	public bool tfr { get; set; }
	public DateTime eff_date { get; set; }
	public int company { get; set; }
	public string signon { get; set; } = string.Empty;
	public decimal link_no { get; set; }
	public string order_no { get; set; } = string.Empty;
	public string capt_code { get; set; } = string.Empty;
	public int yc_no { get; set; }
	public string nfunction { get; set; } = string.Empty;
	public string nitem { get; set; } = string.Empty;
	public string nproject { get; set; } = string.Empty;
	public string region { get; set; } = string.Empty;
	public string ncosting { get; set; } = string.Empty;
	public string fund { get; set; } = string.Empty;
	public string vote { get; set; } = string.Empty;
	public string branch { get; set; } = string.Empty;
	public string function { get; set; } = string.Empty;
	public string sub_fun { get; set; } = string.Empty;
	public string alloc { get; set; } = string.Empty;
	public DateTime eff_datetime { get; set; }
	public int proj_no { get; set; }
	public string curr_code { get; set; } = string.Empty;
	public decimal xchg_rate { get; set; }
	public decimal curr_amount { get; set; }

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string acct_no = "\"acct-no\"";
		public const string per = "\"per\"";
		public const string source = "\"source\"";
		public const string batch_no = "\"batch-no\"";
		public const string seq_no = "\"seq-no\"";
		public const string amount = "\"amount\"";
		public const string description = "\"description\"";
		public const string reference = "\"reference\"";
		public const string datex = "\"datex\"";
		public const string rec_no = "\"rec-no\"";
		public const string dw_no = "\"dw-no\"";
		public const string sanction_no = "\"sanction-no\"";
		public const string activity = "\"activity\"";
		public const string tfr = "\"tfr\"";
		public const string eff_date = "\"eff-date\"";
		public const string company = "\"company\"";
		public const string signon = "\"signon\"";
		public const string link_no = "\"link-no\"";
		public const string order_no = "\"order-no\"";
		public const string capt_code = "\"capt-code\"";
		public const string yc_no = "\"yc-no\"";
		public const string nfunction = "\"nfunction\"";
		public const string nitem = "\"nitem\"";
		public const string nproject = "\"nproject\"";
		public const string region = "\"region\"";
		public const string ncosting = "\"ncosting\"";
		public const string fund = "\"fund\"";
		public const string vote = "\"vote\"";
		public const string branch = "\"branch\"";
		public const string function = "\"function\"";
		public const string sub_fun = "\"sub-fun\"";
		public const string alloc = "\"alloc\"";
		public const string eff_datetime = "\"eff-datetime\"";
		public const string proj_no = "\"proj-no\"";
		public const string curr_code = "\"curr_code\"";
		public const string xchg_rate = "\"xchg_rate\"";
		public const string curr_amount = "\"curr_amount\"";
	}
}
