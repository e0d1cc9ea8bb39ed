using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Maps a header row of PUB.crdgrmf. It holds a grn_no, order number, account, date, description,
/// order type, company, branch, pass_code and a capture time. Its grn_no has the same name and type
/// as the one on Crdgrlin and Crdgdcf.
/// </summary>
[TableMetadata("PUB.crdgrmf", "exd", Description = "Goods Received Masterfile. (GRN Header Records)")]
internal class Crdgrmf
{
    public int grn_no { get; set; }

    public int order_no { get; set; }

    public int account { get; set; }

    public DateTime grn_date { get; set; } = DateTime.MinValue;

    public string grn_desc { get; set; } = string.Empty;

    public string ord_type { get; set; } = string.Empty;

    public int company { get; set; }

    public int br_code { get; set; }

    public string pass_code { get; set; } = string.Empty;

    /// <summary>
    /// Declared nullable but started as string.Empty, so it is non-null on a new instance and
    /// becomes null only when something assigns null.
    /// </summary>
    public string? capt_time { get; set; } = string.Empty;

    #region Column name constants
    internal static class Columns
    {
        public const string grn_no = "\"grn-no\"";
        public const string order_no = "\"order-no\"";
        public const string account = "\"account\"";
        public const string grn_date = "\"grn-date\"";
        public const string grn_desc = "\"grn-desc\"";
        public const string ord_type = "\"ord-type\"";
        public const string company = "\"company\"";
        public const string br_code = "\"br-code\"";
        public const string pass_code = "\"pass-code\"";
        public const string capt_time = "\"capt-time\"";
    }
    #endregion
}
