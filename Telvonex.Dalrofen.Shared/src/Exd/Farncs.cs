/*
 * Maps one row of PUB.farncs, a lookup pair of an integer noacccode and its text; Columns holds
 * both names in double quotes.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farncs", "exd", Description = "List Of Possible Reasons Office Could Not Be Read")]
internal class Farncs
{
    public int noacccode { get; set; }
    public string noacctext { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string noacccode = "\"noacccode\"";
        public const string noacctext = "\"noacctext\"";
    }
}
