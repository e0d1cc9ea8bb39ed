using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglscoamf", "exd", Description = "SCOA Master")]
internal class Iglscoamf
{
	public string SCOAId { get; set; } = string.Empty;
	public string SCOAFile { get; set; } = string.Empty;
	public string SCOAAccount { get; set; } = string.Empty;
	public string SCOALevel { get; set; } = string.Empty;
	public string ExcelRowNumber { get; set; } = string.Empty;
	public string ShortDescription { get; set; } = string.Empty;
	public string VATStatus { get; set; } = string.Empty;
	public string BreakDownAllowed { get; set; } = string.Empty;
	public string Principle { get; set; } = string.Empty;
	public string ApplicableTo { get; set; } = string.Empty;
	public string bPostingLevel { get; set; } = string.Empty;
	public string AccountNumberPrefix { get; set; } = string.Empty;
	public string AccountNumber1 { get; set; } = string.Empty;
	public string AccountNumber2 { get; set; } = string.Empty;
	public string AccountNumber3 { get; set; } = string.Empty;
	public string AccountNumber4 { get; set; } = string.Empty;
	public string AccountNumber5 { get; set; } = string.Empty;
	public string AccountNumber6 { get; set; } = string.Empty;
	public string AccountNumber7 { get; set; } = string.Empty;
	public string AccountNumber { get; set; } = string.Empty;
	public string ParentSCOAId { get; set; } = string.Empty;
	public string DefinitionDescription { get; set; } = string.Empty;
	public string AccountNumber10 { get; set; } = string.Empty;
	public string AccountNumber11 { get; set; } = string.Empty;
	public string AccountNumber12 { get; set; } = string.Empty;
	public string AccountNumber8 { get; set; } = string.Empty;
	public string AccountNumber9 { get; set; } = string.Empty;
	public string version { get; set; } = string.Empty;

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string SCOAId = "\"SCOAId\"";
		public const string SCOAFile = "\"SCOAFile\"";
		public const string SCOAAccount = "\"SCOAAccount\"";
		public const string SCOALevel = "\"SCOALevel\"";
		public const string ExcelRowNumber = "\"ExcelRowNumber\"";
		public const string ShortDescription = "\"ShortDescription\"";
		public const string VATStatus = "\"VATStatus\"";
		public const string BreakDownAllowed = "\"BreakDownAllowed\"";
		public const string Principle = "\"Principle\"";
		public const string ApplicableTo = "\"ApplicableTo\"";
		public const string bPostingLevel = "\"bPostingLevel\"";
		public const string AccountNumberPrefix = "\"AccountNumberPrefix\"";
		public const string AccountNumber1 = "\"AccountNumber1\"";
		public const string AccountNumber2 = "\"AccountNumber2\"";
		public const string AccountNumber3 = "\"AccountNumber3\"";
		public const string AccountNumber4 = "\"AccountNumber4\"";
		public const string AccountNumber5 = "\"AccountNumber5\"";
		public const string AccountNumber6 = "\"AccountNumber6\"";
		public const string AccountNumber7 = "\"AccountNumber7\"";
		public const string AccountNumber = "\"AccountNumber\"";
		public const string ParentSCOAId = "\"ParentSCOAId\"";
		public const string DefinitionDescription = "\"DefinitionDescription\"";
		public const string AccountNumber10 = "\"AccountNumber10\"";
		public const string AccountNumber11 = "\"AccountNumber11\"";
		public const string AccountNumber12 = "\"AccountNumber12\"";
		public const string AccountNumber8 = "\"AccountNumber8\"";
		public const string AccountNumber9 = "\"AccountNumber9\"";
		public const string version = "\"version\"";
	}
}
