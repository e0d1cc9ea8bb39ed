/*
 * Holds one row of PUB.farrhf: old and new res val as decimals, plus company, code, period,
 * seq_no, tr_date, descrip and link_no, which Farimp also carries under the same names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farrhf", "exd", Description = "Residual Adjustments History")]
internal class Farrhf
{
    public int company { get; set; }
    public decimal code { get; set; }
    public int period { get; set; }
    public int seq_no { get; set; }
    public DateTime tr_date { get; set; }
    public string descrip { get; set; } = string.Empty;
    public decimal old_res_val { get; set; }
    public decimal new_res_val { get; set; }
    /// <summary>
    /// link_no is a decimal, as in Farimp, Farinv and Farres, so values line up across them without
    /// conversion.
    /// </summary>
    public decimal link_no { get; set; }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string code = "\"code\"";
        public const string period = "\"period\"";
        public const string seq_no = "\"seq-no\"";
        public const string tr_date = "\"tr-date\"";
        public const string descrip = "\"descrip\"";
        public const string old_res_val = "\"old-res-val\"";
        public const string new_res_val = "\"new-res-val\"";
        public const string link_no = "\"link-no\"";
    }
}
