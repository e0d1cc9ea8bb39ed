using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglscf", "exd", Description = "General Ledger Sub-Category Masterfile. (Sub Category File)")]
internal class Iglscf
{
	public int sub_cat { get; set; }
	public string description { get; set; } = string.Empty;

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string sub_cat = "\"sub-cat\"";
		public const string description = "\"description\"";
	}
}
