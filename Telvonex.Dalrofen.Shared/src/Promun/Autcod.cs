/*
 * Maps a PUB.autcod row to three text columns and a renew flag that defaults to false.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    [TableMetadata("PUB.autcod", "promun", Description = "Authourisation Code")]
    internal class Autcod
    {
        public string type { get; set; } = string.Empty;
        public string code { get; set; } = string.Empty;
        public string acct { get; set; } = string.Empty;
        public bool renew { get; set; }

		/// <summary>
		/// Each constant includes its surrounding double quotes, so it can be placed directly into
		/// SQL text.
		/// </summary>
		internal static class Columns
	    {
			public const string type = "\"type\"";
		    public const string code = "\"code\"";
		    public const string acct = "\"acct\"";
		    public const string renew = "\"renew\"";
	    }
	}
}
