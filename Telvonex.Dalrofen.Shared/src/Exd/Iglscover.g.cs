using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglscover", "exd", Description = "mSCOA Version Control")]
internal class Iglscover
{
	public string version { get; set; } = string.Empty;
	public DateTime active_date { get; set; }
	public string ver_Description { get; set; } = string.Empty;
	public int year { get; set; }

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string version = "\"version\"";
		public const string active_date = "\"active-date\"";
		public const string ver_Description = "\"ver-Description\"";
		public const string year = "\"year\"";
	}
}
