/*
 * Maps a PUB.probcf row holding a source string, an int batch_no and an int company.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// Batch number control file
    /// </summary>
    [TableMetadata("PUB.probcf", "promun", Description = "Batch number control file")]
    internal class Probcf
    {
        public string source { get; set; } = string.Empty;
        /// <summary>
        /// Both ints default to 0 on a new instance.
        /// </summary>
        public int batch_no { get; set; }
        public int company { get; set; }

		internal static class Columns
	    {
			public const string source = "\"source\"";
		    public const string batch_no = "\"batch-no\"";
		    public const string company = "\"company\"";
	    }
	}
}
