/*
 * Maps a row of PUB.muncht, a code and its descrip text, onto a class whose Columns constants give
 * each column name in double quotes.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;
[TableMetadata("PUB.muncht", "inc", Description = "muncht")]

internal class Muncht
{
    public string code { get; set; } = string.Empty;
    public string descrip { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string descrip = "\"descrip\"";
    }
}
