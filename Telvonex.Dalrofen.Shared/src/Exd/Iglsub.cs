using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglsub", "exd", Description = "Ledger Item Sub Accounts")]
internal class Iglsub
{
	public int item { get; set; }
	public string new_items { get; set; } = string.Empty;

	/// <summary>
	/// Rebuilt from new_items on every read. Empty segments are dropped, and "?", blank,
	/// non-numeric or out-of-range values become 0. For example, "12;;?;x;40" gives [12, 0, 0, 40].
	/// Positions can shift relative to the raw string.
	/// </summary>
	public List<int> new_itemsValues
	{
		get
		{
			if (!string.IsNullOrEmpty(new_items))
			{
				return new_items
					.Split(';', StringSplitOptions.RemoveEmptyEntries)
					.Select(s =>
					{
						if (string.IsNullOrWhiteSpace(s) || s == "?")
							return 0;
						return int.TryParse(s, out int value) ? value : 0;
					})
					.ToList();
			}
			return new List<int>();
		}
	}
	public string new_desc_eng { get; set; } = string.Empty;
	public string new_desc_afr { get; set; } = string.Empty;

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string item = "\"item\"";
		/// <summary>
		/// The property uses underscores, but the column uses hyphens.
		/// </summary>
		public const string new_items = "\"new-items\"";
		public const string new_desc_eng = "\"new-desc-eng\"";
		public const string new_desc_afr = "\"new-desc-afr\"";
	}
}
