/*
 * Maps one row of the PUB.ActiveX table to two string properties. The nested Columns class gives
 * each column's name already wrapped in double quotes.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    [TableMetadata("PUB.ActiveX", "promun", Description = "Active X Control Setup")]
    internal class Activex
    {
        public string ocx_File { get; set; } = string.Empty;
        public string ocx_ProgID { get; set; } = string.Empty;

		internal static class Columns
	    {
			public const string ocx_File = "\"ocx-File\"";
		    public const string ocx_ProgID = "\"ocx-ProgID\"";
	    }
	}
}
