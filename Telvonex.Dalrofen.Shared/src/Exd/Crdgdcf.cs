/*
 * Maps a row of PUB.crdgdcf. It holds an account, grn_no, amount, date, description, batch and
 * transaction numbers, order details, company, acct and quantity. Its batch_no, trans_no and
 * grn_no have the same names and types as those on Crdgacf.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.crdgdcf", "exd", Description = "Goods Received Batch Transactions . (GRN Detail Capture File)")]
internal class Crdgdcf
{
    public int account { get; set; }

    public int grn_no { get; set; }

    public decimal amt { get; set; }

    public DateTime grn_date { get; set; } = DateTime.MinValue;

    public string descr { get; set; } = string.Empty;

    public int batch_no { get; set; }

    public int trans_no { get; set; }

    public string ord_type { get; set; } = string.Empty;

    public int order_no { get; set; }

    public int company { get; set; }

    /// <summary>
    /// acct is a decimal kept beside the int account, each with its own column constant.
    /// </summary>
    public decimal acct { get; set; }

    /// <summary>
    /// qty is an int and defaults to 0, so an unset quantity reads as zero.
    /// </summary>
    public int qty { get; set; }

    #region Column name constants
    internal static class Columns
    {
        public const string account = "\"account\"";
        public const string grn_no = "\"grn-no\"";
        public const string amt = "\"amt\"";
        public const string grn_date = "\"grn-date\"";
        public const string descr = "\"descr\"";
        public const string batch_no = "\"batch-no\"";
        public const string trans_no = "\"trans-no\"";
        public const string ord_type = "\"ord-type\"";
        public const string order_no = "\"order-no\"";
        public const string company = "\"company\"";
        public const string acct = "\"acct\"";
        public const string qty = "\"qty\"";
    }
    #endregion
}
