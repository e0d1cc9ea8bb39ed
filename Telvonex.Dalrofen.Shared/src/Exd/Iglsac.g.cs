using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglsac", "exd", Description = "Code")]
internal class Iglsac
{
	public int code { get; set; }
	public string descrip { get; set; } = string.Empty;
	public int group_code { get; set; }
	public string trans_type { get; set; } = string.Empty;

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string code = "\"code\"";
		public const string descrip = "\"descrip\"";
		public const string group_code = "\"group-code\"";
		public const string trans_type = "\"trans-type\"";
	}
}
