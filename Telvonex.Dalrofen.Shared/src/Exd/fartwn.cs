/*
 * Maps a row of PUB.fartwn to an int code and a descrip, with their quoted column names in
 * Columns.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.fartwn", "exd", Description = "Town on farloc")]
internal class Fartwn
{
    public int code { get; set; }
    public string descrip { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string descrip = "\"descrip\"";
    }
}
