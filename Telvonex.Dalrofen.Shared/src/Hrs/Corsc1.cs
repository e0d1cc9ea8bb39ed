/*
 * Maps PUB.corsc1 rows: an integer section number keyed alone, with a description and a company
 * number.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.corsc1", "hrs", Description = "corsc1. (Section One Description Table)")]
internal class Corsc1
{
    public int sec1_no { get; set; }
    public string description { get; set; } = string.Empty;
    public int company { get; set; }

    internal static class Columns
    {
        // Primary Keys
        public const string sec1_no = "\"sec1-no\"";
        // Non-Primary Key Columns
        public const string description = "\"description\"";
        /// <summary>
        /// The marked key is sec1_no alone, and company is an ordinary column outside it.
        /// </summary>
        public const string company = "\"company\"";
    }
}
