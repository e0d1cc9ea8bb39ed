/*
 * Holds one PUB.ilnk image link row, which has a single integer pointer, together with its quoted
 * column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Image Link
/// </summary>
[TableMetadata("PUB.ilnk", "exd", Description = "Image Link")]
internal class Ilnk
{
    public int pointer { get; set; }

    internal static class Columns
    {
        public const string pointer = "\"pointer\"";
    }
}
