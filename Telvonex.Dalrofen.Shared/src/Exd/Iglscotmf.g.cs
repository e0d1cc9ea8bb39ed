using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglscotmf", "exd", Description = "mSCOA Budget Reporting Tab Master")]
internal class Iglscotmf
{
	public string version { get; set; } = string.Empty;
	public int seq { get; set; }
	public string TAB { get; set; } = string.Empty;
	public string tab_desc { get; set; } = string.Empty;
	public string col_heading { get; set; } = string.Empty;
	public string col_position { get; set; } = string.Empty;
	public string program { get; set; } = string.Empty;
	public string template { get; set; } = string.Empty;

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string version = "\"version\"";
		public const string seq = "\"seq\"";
		public const string TAB = "\"TAB\"";
		public const string tab_desc = "\"tab-desc\"";
		public const string col_heading = "\"col-heading\"";
		public const string col_position = "\"col-position\"";
		public const string program = "\"program\"";
		public const string template = "\"template\"";
	}
}
