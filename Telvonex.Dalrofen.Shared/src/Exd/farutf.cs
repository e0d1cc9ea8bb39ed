/*
 * Maps a row of PUB.farutf to a string util_code and a descrip, stored in the columns "util-code"
 * and "descrip".
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.farutf", "exd", Description = "Utilization File")]
internal class Farutf
{
    public string util_code { get; set; } = string.Empty;
    public string descrip { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string util_code = "\"util-code\"";
        public const string descrip = "\"descrip\"";
    }
}
