/*
 * Maps a PUB.recparm row holding reclabel and recvalue strings, a recown flag and a description.
 * Unlike the other entities here, it is tagged "rec" rather than "promun" and sits in the Rec
 * namespace.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Rec
{
    [TableMetadata("PUB.recparm", "rec", Description = "Receipting Parameters")]
    internal class Recparm
    {
        public string reclabel { get; set; } = string.Empty;
        public string recvalue { get; set; } = string.Empty;
        public bool recown { get; set; }
        public string descrip { get; set; } = string.Empty;

		internal static class Columns
	    {
			public const string reclabel = "\"reclabel\"";
		    public const string recvalue = "\"recvalue\"";
		    public const string recown = "\"recown\"";
		    public const string descrip = "\"descrip\"";
	    }
	}
}
