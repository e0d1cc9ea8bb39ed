/*
 * Holds one row of PUB.budregion: a grad_nr and seq paired with a region code and a decimal
 * percent, with the quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.budregion", "hrs", Description = "Budget SCOA region")]
internal class Budregion
{
    public string grad_nr { get; set; } = string.Empty;
    public int seq { get; set; }
    public string region { get; set; } = string.Empty;
    public decimal percent { get; set; }

    internal static class Columns
    {
        public const string grad_nr = "\"grad-nr\"";
        public const string seq = "\"seq\"";
        public const string region = "\"region\"";
        public const string percent = "\"percent\"";
    }
}
