/*
 * Maps a PUB.Notepad row made up of a user, a code, text and an int sequence number.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// User-specific Notepads
    /// </summary>
    [TableMetadata("PUB.Notepad", "promun", Description = "User-specific Notepads")]
    internal class Notepad
    {
        public string Usr { get; set; } = string.Empty;
        public string Code { get; set; } = string.Empty;
        public string Txt { get; set; } = string.Empty;
        public int Seq { get; set; }

		/// <summary>
		/// Quoting keeps mixed-case names such as "Usr" exactly as written in SQL.
		/// </summary>
		internal static class Columns
	    {
			public const string Usr = "\"Usr\"";
		    public const string Code = "\"Code\"";
		    public const string Txt = "\"Txt\"";
		    public const string Seq = "\"Seq\"";
	    }
	}
}
