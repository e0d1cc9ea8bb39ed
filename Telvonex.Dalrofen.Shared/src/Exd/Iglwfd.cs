/*
 * Holds one PUB.iglwfd workflow detail row, which ties a workflow code to a decimal account number
 * and an item number, and uses Columns for the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglwfd", "exd", Description = "Workflow detail")]
internal class Iglwfd
{
    public string wflcode { get; set; } = string.Empty;
    public decimal acct_no { get; set; }
    public int item_no { get; set; }

    internal static class Columns
    {
        public const string wflcode = "\"wflcode\"";
        public const string acct_no = "\"acct-no\"";
        public const string item_no = "\"item-no\"";
    }
}
