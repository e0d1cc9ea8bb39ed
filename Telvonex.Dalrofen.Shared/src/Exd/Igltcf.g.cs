using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.igltcf", "exd", Description = "General Ledger Batch Header. (General Ledger Batch Header File)")]
internal class Igltcf
{
	public string source { get; set; } = string.Empty;
	public int batch_no { get; set; }
	public DateTime trn_date { get; set; }
	public decimal batch_total { get; set; }
	public decimal total_dr { get; set; }
	public decimal total_cr { get; set; }
	public int acc_per_yy { get; set; }
	public int acc_per_mm { get; set; }
	public string batch_status { get; set; } = string.Empty;
	public int company { get; set; }
	public int no_updates { get; set; }
	public string signon { get; set; } = string.Empty;
	public string capt_code { get; set; } = string.Empty;

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string source = "\"source\"";
		public const string batch_no = "\"batch-no\"";
		public const string trn_date = "\"trn-date\"";
		public const string batch_total = "\"batch-total\"";
		public const string total_dr = "\"total-dr\"";
		public const string total_cr = "\"total-cr\"";
		public const string acc_per_yy = "\"acc-per-yy\"";
		public const string acc_per_mm = "\"acc-per-mm\"";
		public const string batch_status = "\"batch-status\"";
		public const string company = "\"company\"";
		public const string no_updates = "\"no-updates\"";
		public const string signon = "\"signon\"";
		public const string capt_code = "\"capt-code\"";
	}
}
