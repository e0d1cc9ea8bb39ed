/*
 * Maps a PUB.pcodes row holding a postal code, its description and a town. All three are strings
 * that default to empty.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// Postal Codes Master
    /// </summary>
    [TableMetadata("PUB.pcodes", "promun", Description = "Postal Codes Master")]
    internal class Pcodes
    {
        public string pcode_desc { get; set; } = string.Empty;
        public string town { get; set; } = string.Empty;
        public string pcode { get; set; } = string.Empty;

		/// <summary>
		/// Only pcode_desc changes form, becoming "pcode-desc" in quotes.
		/// </summary>
		internal static class Columns
	    {
			public const string pcode_desc = "\"pcode-desc\"";
		    public const string town = "\"town\"";
		    public const string pcode = "\"pcode\"";
	    }
	}
}
