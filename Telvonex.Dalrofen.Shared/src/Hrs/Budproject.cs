/*
 * Holds one row of PUB.budproject: a grad_nr and seq paired with a project code and a decimal
 * percent, with matching quoted, hyphenated column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.budproject", "hrs", Description = "Budget SCOA project")]
internal class Budproject
{
    public string grad_nr { get; set; } = string.Empty;
    public int seq { get; set; }
    public string project { get; set; } = string.Empty;
    public decimal percent { get; set; }

    internal static class Columns
    {
        public const string grad_nr = "\"grad-nr\"";
        public const string seq = "\"seq\"";
        public const string project = "\"project\"";
        public const string percent = "\"percent\"";
    }
}
