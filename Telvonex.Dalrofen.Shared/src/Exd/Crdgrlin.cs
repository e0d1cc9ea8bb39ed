/*
 * Maps a line row of PUB.crdgrlin, keyed by grn_no and seq_no. It holds a quantity, allocation,
 * warehouse, stock code, amount, description, invoiced flag, invoiced amount and quantity, and
 * company.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.crdgrlin", "exd", Description = "Goods Received Lines. (GRN Lines File)")]
internal class Crdgrlin
{
    public int grn_no { get; set; }

    public int seq_no { get; set; }

    public int qty { get; set; }

    /// <summary>
    /// alloc is a string, whereas Crdgacf holds its allocation account in a gl_acc string.
    /// </summary>
    public string alloc { get; set; } = string.Empty;

    public int whse { get; set; }

    public string stk_code { get; set; } = string.Empty;

    public decimal amt { get; set; }

    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// invoiced is kept apart from inv_amt and inv_qty, and nothing here checks that they agree, so
    /// a line can be flagged invoiced with zero amounts.
    /// </summary>
    public bool invoiced { get; set; }

    public decimal inv_amt { get; set; }

    public int inv_qty { get; set; }

    public int company { get; set; }

    #region Column name constants
    internal static class Columns
    {
        public const string grn_no = "\"grn-no\"";
        public const string seq_no = "\"seq-no\"";
        public const string qty = "\"qty\"";
        public const string alloc = "\"alloc\"";
        public const string whse = "\"whse\"";
        public const string stk_code = "\"stk-code\"";
        public const string amt = "\"amt\"";
        public const string descrip = "\"descrip\"";
        public const string invoiced = "\"invoiced\"";
        public const string inv_amt = "\"inv-amt\"";
        public const string inv_qty = "\"inv-qty\"";
        public const string company = "\"company\"";
    }
    #endregion
}
