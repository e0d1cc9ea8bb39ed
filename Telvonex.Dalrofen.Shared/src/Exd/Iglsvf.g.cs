using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglsvf", "exd", Description = "General Ledger Sub-Vote Masterfile. (General Ledger Sub Vote File)")]
internal class Iglsvf
{
	public int sub_vote_no { get; set; }
	public string description { get; set; } = string.Empty;
	public string desc_afr { get; set; } = string.Empty;
	public int pers_add { get; set; }
	public string src { get; set; } = string.Empty;

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string sub_vote_no = "\"sub-vote-no\"";
		public const string description = "\"description\"";
		public const string desc_afr = "\"desc-afr\"";
		public const string pers_add = "\"pers-add\"";
		public const string src = "\"src\"";
	}
}
