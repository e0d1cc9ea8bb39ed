/*
 * Maps a row of PUB.muncol, a collector code and its col_desc text, onto a class with
 * double-quoted column-name constants.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.muncol", "inc", Description = "Collectors Master")]
internal class Muncol
{
    public string collector { get; set; } = string.Empty;
    public string col_desc { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string collector = "\"collector\"";
        public const string col_desc = "\"col-desc\"";
    }
}
