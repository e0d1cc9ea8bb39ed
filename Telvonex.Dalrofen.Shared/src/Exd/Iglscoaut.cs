using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglscoaut", "exd", Description = "SCOA Authorize")]
internal class Iglscoaut
{
	public string aut_type { get; set; } = string.Empty;
	public string aut_Primary { get; set; } = string.Empty;
	public string aut_secondry { get; set; } = string.Empty;
	public string standing { get; set; } = string.Empty;

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		/// <summary>
		/// The quoted names keep hyphens and exact case, so "aut-Primary" must stay capitalised to
		/// match the column. Unquoted, PostgreSQL would fold it to lowercase.
		/// </summary>
		public const string aut_type = "\"aut-type\"";
		public const string aut_Primary = "\"aut-Primary\"";
		public const string aut_secondry = "\"aut-secondry\"";
		public const string standing = "\"standing\"";
	}
}
