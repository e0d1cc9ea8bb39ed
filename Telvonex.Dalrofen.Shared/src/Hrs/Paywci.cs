/*
 * Maps a row of the PUB.paywci table to an integer item code, an integer item type and a
 * description, with the quoted column names kept in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.paywci", "hrs", Description = "WCA item code")]
internal class Paywci
{
    public int item_code { get; set; }

    public int item_type { get; set; }

    public string descrip { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string item_code = "\"item-code\"";
        public const string descrip = "\"descrip\"";
        public const string item_type = "\"item-type\"";
    }
}
