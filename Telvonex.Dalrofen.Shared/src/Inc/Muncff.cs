/*
 * Maps a row of PUB.muncff, a forward value and its description, onto a class whose Columns
 * constants hold the double-quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.muncff", "inc", Description = "Correspondence Foward File")]
internal class Muncff
{
    public string forward { get; set; } = string.Empty;
    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string forward = "\"forward\"";
        public const string description = "\"description\"";
    }
}
