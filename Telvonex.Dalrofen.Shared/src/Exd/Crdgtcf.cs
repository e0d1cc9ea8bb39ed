using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Maps a batch header row of PUB.crdgtcf: a batch number, two decimal totals, a transaction count,
/// a status string, period, date, company and branch. batch_no has the same name and type as the
/// one on Crdgacf and Crdgdcf.
/// </summary>
[TableMetadata("PUB.crdgtcf", "exd", Description = "Goods Received Batch Header. (GRN Batch Header File)")]
internal class Crdgtcf
{
    public int batch_no { get; set; }

    /// <summary>
    /// batch_total and comp_total are separate values, and nothing in this class compares them or
    /// keeps them equal.
    /// </summary>
    public decimal batch_total { get; set; }

    public decimal comp_total { get; set; }

    /// <summary>
    /// no_trans defaults to 0 and is not counted from any rows here.
    /// </summary>
    public int no_trans { get; set; }
    public string batch_status { get; set; } = string.Empty;

    public int period { get; set; }

    public DateTime batch_date { get; set; } = DateTime.MinValue;

    public int company { get; set; }

    public int br_code { get; set; }

    #region Column name constants
    internal static class Columns
    {
        public const string batch_no = "\"batch-no\"";
        public const string batch_total = "\"batch-total\"";
        public const string comp_total = "\"comp-total\"";
        public const string no_trans = "\"no-trans\"";
        public const string batch_status = "\"batch-status\"";
        public const string period = "\"period\"";
        public const string batch_date = "\"batch-date\"";
        public const string company = "\"company\"";
        public const string br_code = "\"br-code\"";
    }
    #endregion
}
