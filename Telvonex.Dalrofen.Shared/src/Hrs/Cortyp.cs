/*
 * Maps PUB.cortyp rows, each an integer correspondence type number keyed alone, plus its
 * description text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.cortyp", "hrs", Description = "cortyp. (Correspondence register type)")]
internal class Cortyp
{
    public int cor_type { get; set; }
    public string description { get; set; } = string.Empty;

    /// <summary>
    /// The key's constant is quoted because its hyphen would otherwise read as a minus sign in SQL.
    /// </summary>
    internal static class Columns
    {
        // Primary Keys
        public const string cor_type = "\"cor-type\"";
        // Non-Primary Key Columns
        public const string description = "\"description\"";
    }
}
