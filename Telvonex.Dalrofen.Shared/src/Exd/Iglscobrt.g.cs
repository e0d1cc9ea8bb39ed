using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglscobrt", "exd", Description = "mSCOA Budget Reporting Tables")]
internal class Iglscobrt
{
	public int ROW { get; set; }
	public string version { get; set; } = string.Empty;
	public string segment { get; set; } = string.Empty;
	public string TAB { get; set; } = string.Empty;
	public string line_desc { get; set; } = string.Empty;

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string version = "\"version\"";
		public const string segment = "\"segment\"";
		public const string TAB = "\"TAB\"";
		public const string line_desc = "\"line-desc\"";
		public const string ROW = "\"ROW\"";
	}
}
