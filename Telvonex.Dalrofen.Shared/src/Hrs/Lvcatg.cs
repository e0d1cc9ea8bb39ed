/*
 * Maps a PUB.lvcatg leave-category row to code and description strings, each starting empty and
 * paired with a quoted column-name constant.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.lvcatg", "hrs", Description = "Leave categories")]
internal class Lvcatg
{
    internal static class Columns
    {
        public const string description = "\"description\"";
        public const string code = "\"code\"";
    }

    public string description { get; set; } = string.Empty;
    public string code { get; set; } = string.Empty;
}
