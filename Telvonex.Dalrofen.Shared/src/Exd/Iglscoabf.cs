using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglscoabf", "exd", Description = "SCOA Acc Balance")]
internal class Iglscoabf
{
	public string SCOAId { get; set; } = string.Empty;
	public int bal_year { get; set; }
	public string amount { get; set; } = string.Empty;

	/// <summary>
	/// Parsed again on every read, so each call returns a new list. Empty segments are dropped,
	/// while "?", blank or unparsable segments become 0. For example, "10.5;;?;abc;7" gives [10.5,
	/// 0, 0, 7]. Parsing uses the invariant culture.
	/// </summary>
	public List<decimal> amountValues
	{
		get
		{
			if (!string.IsNullOrEmpty(amount))
			{
				return amount
					.Split(';', StringSplitOptions.RemoveEmptyEntries)
					.Select(s =>
					{
						if (string.IsNullOrWhiteSpace(s) || s == "?")
							return 0m;
						return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value) ? value : 0m;
					})
					.ToList();
			}
			return new List<decimal>();
		}
	}
	public int company { get; set; }
	public string budget { get; set; } = string.Empty;

	/// <summary>
	/// Follows the same rules as amountValues. Dropping empty segments can make the list shorter
	/// than the number of separators.
	/// </summary>
	public List<decimal> budgetValues
	{
		get
		{
			if (!string.IsNullOrEmpty(budget))
			{
				return budget
					.Split(';', StringSplitOptions.RemoveEmptyEntries)
					.Select(s =>
					{
						if (string.IsNullOrWhiteSpace(s) || s == "?")
							return 0m;
						return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value) ? value : 0m;
					})
					.ToList();
			}
			return new List<decimal>();
		}
	}
	public decimal org_budget { get; set; }

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string SCOAId = "\"SCOAId\"";
		/// <summary>
		/// Hyphenated database names map to underscore property names.
		/// </summary>
		public const string bal_year = "\"bal-year\"";
		public const string amount = "\"amount\"";
		public const string company = "\"company\"";
		public const string budget = "\"budget\"";
		public const string org_budget = "\"org-budget\"";
	}
}
