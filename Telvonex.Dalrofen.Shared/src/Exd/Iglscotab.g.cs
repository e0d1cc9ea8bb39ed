using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglscotab", "exd", Description = "mSCOA Budget Reporting Tab")]
internal class Iglscotab
{
	public string version { get; set; } = string.Empty;
	public string SCOAId { get; set; } = string.Empty;
	public string TAB { get; set; } = string.Empty;
	public int ROW { get; set; }
	public bool reverse { get; set; }

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string version = "\"version\"";
		public const string SCOAId = "\"SCOAId\"";
		public const string TAB = "\"TAB\"";
		public const string ROW = "\"ROW\"";
		public const string reverse = "\"reverse\"";
	}
}
