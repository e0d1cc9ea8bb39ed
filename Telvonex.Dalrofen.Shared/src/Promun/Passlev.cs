/*
 * Maps a PUB.passlev row holding an int level with its description, a decimal max_auth, an
 * override flag and a password string.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// User Levels. (Contains User Levels)
    /// </summary>
    [TableMetadata("PUB.passlev", "promun", Description = "User Levels. (Contains User Levels)")]
    internal class Passlev
    {
        public int level { get; set; }
        public string description { get; set; } = string.Empty;
        public decimal max_auth { get; set; }
        /// <summary>
        /// The @ prefix is required because override is a C# keyword. Its column constant is plain
        /// "override".
        /// </summary>
        public bool @override { get; set; }
        public string password { get; set; } = string.Empty;

		internal static class Columns
	    {
			public const string level = "\"level\"";
		    public const string description = "\"description\"";
		    public const string max_auth = "\"max-auth\"";
		    public const string @override = "\"override\"";
		    public const string password = "\"password\"";
	    }
	}
}
