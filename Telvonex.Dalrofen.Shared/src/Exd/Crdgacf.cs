using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Maps a row of PUB.crdgacf, an allocation line keyed by batch_no, trans_no and seq_no. It carries
/// a string ledger account, an amount, a quantity, a description, a company and a grn_no.
/// </summary>
[TableMetadata("PUB.crdgacf", "exd", Description = "Goods Received Batch Line Allocations. (GRN Allocation Capture File)")]
internal class Crdgacf
{
    public int batch_no { get; set; }

    public int trans_no { get; set; }

    /// <summary>
    /// gl_acc is a string here, whereas Crdbmf holds its gl_acc as a decimal, so values cannot be
    /// copied between them without conversion.
    /// </summary>
    public string gl_acc { get; set; } = string.Empty;

    public decimal gl_amt { get; set; }

    /// <summary>
    /// qty is an int, so a fractional quantity cannot be held.
    /// </summary>
    public int qty { get; set; }

    public int seq_no { get; set; }

    public string description { get; set; } = string.Empty;

    public int company { get; set; }

    public int grn_no { get; set; }


    #region Column name constants
    internal static class Columns
    {
        public const string batch_no = "\"batch-no\"";
        public const string trans_no = "\"trans-no\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string gl_amt = "\"gl-amt\"";
        public const string qty = "\"qty\"";
        public const string seq_no = "\"seq-no\"";
        public const string description = "\"description\"";
        public const string company = "\"company\"";
        public const string grn_no = "\"grn-no\"";
    }
    #endregion
}
