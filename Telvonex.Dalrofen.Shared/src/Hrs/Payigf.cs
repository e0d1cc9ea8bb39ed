/*
 * Holds one row of PUB.payigf in the hrs group: an item_grp string, an item code, an int
 * item_order and a deduct flag. Columns gives their quoted, hyphenated identifiers.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payigf", "hrs", Description = "Item Group File (pay041 - i code rpt)")]
internal class Payigf
{
    public string item_grp { get; set; } = string.Empty;
    public int item_code { get; set; }
    public int item_order { get; set; }
    public bool deduct { get; set; }

    internal static class Columns
    {
        public const string item_grp = "\"item-grp\"";
        public const string item_code = "\"item-code\"";
        public const string item_order = "\"item-order\"";
        public const string deduct = "\"deduct\"";
    }

}
