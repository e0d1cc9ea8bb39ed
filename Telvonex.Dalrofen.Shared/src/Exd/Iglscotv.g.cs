using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglscotv", "exd", Description = "mSCOA Tree View")]
internal class Iglscotv
{
	public int nSequence { get; set; }
	public string nParent { get; set; } = string.Empty;
	public string nLabel { get; set; } = string.Empty;
	public string nKey { get; set; } = string.Empty;
	public bool nChildren { get; set; }
	public string nScoaId { get; set; } = string.Empty;
	public string version { get; set; } = string.Empty;
	public string nlinks { get; set; } = string.Empty;

	/// <summary>
	/// Zero-cost column name holders. Use for raw SQL;
	/// never embed string literals for table or column names.
	///
	/// IMPORTANT: Uses double quotes around column name for PostgreSQL case-sensitive folding.
	/// </summary>
	internal static class Columns
	{
		public const string nSequence = "\"nSequence\"";
		public const string nParent = "\"nParent\"";
		public const string nLabel = "\"nLabel\"";
		public const string nKey = "\"nKey\"";
		public const string nChildren = "\"nChildren\"";
		public const string nScoaId = "\"nScoaId\"";
		public const string version = "\"version\"";
		public const string nlinks = "\"nlinks\"";
	}
}
