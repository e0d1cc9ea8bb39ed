/*
 * Holds one correspondence category row of PUB.corcat, an int cor_cat and its description, with
 * quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.corcat", "hrs", Description = "corcat. (Correspondence Category )")]
internal class Corcat
{
    public int cor_cat { get; set; }
    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string cor_cat = "\"cor-cat\"";
        public const string description = "\"description\"";
    }
}
