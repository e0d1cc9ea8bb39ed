/*
 * Maps one row of PUB.farrdr, a string readercode with its readername; both start empty, and
 * Columns quotes each column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farrdr", "exd", Description = "File For Reader.txt List Of Valid Reader Codes.")]
internal class Farrdr
{
    public string readercode { get; set; } = string.Empty;
    public string readername { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string readercode = "\"readercode\"";
        public const string readername = "\"readername\"";
    }
}
