/*
 * Holds one PUB.iscscf stores sub-category row, which has a code, a description and an integer
 * type, and uses Columns for the quoted names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Stores Sub Category Masterfile
/// </summary>
[TableMetadata("PUB.iscscf", "exd", Description = "Stores Sub Category Masterfile")]
internal class Iscscf
{
    public string sub_category { get; set; } = string.Empty;
    public string description { get; set; } = string.Empty;
    public int type { get; set; }

    internal static class Columns
    {
        public const string sub_category = "\"sub-category\"";
        public const string description = "\"description\"";
        public const string type = "\"type\"";
    }
}
