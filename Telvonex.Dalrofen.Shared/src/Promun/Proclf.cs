/*
 * Maps a PUB.proclf row that pairs a pass_code string with an int company number, one pair per
 * row.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// Multiply Company Password Link File
    /// </summary>
    [TableMetadata("PUB.proclf", "promun", Description = "Multiply Company Password Link File")]
    internal class Proclf
    {
        public string pass_code { get; set; } = string.Empty;
        public int company { get; set; }

		internal static class Columns
	    {
			/// <summary>
			/// Becomes "pass-code" in quotes.
			/// </summary>
			public const string pass_code = "\"pass-code\"";
		    public const string company = "\"company\"";
	    }
	}
}
