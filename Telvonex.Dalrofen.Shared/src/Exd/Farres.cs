/*
 * Holds one row of PUB.farres, pairing old and new values of use life, cur deprec and acc deprec
 * with a code, tr_date, link_no, seq_no and period.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farres", "exd", Description = "NOT USED")]
internal class Farres
{
    /// <summary>
    /// Unlike Farinv and most types here, code is a string rather than a decimal, so it cannot be
    /// compared with Farinv.code without conversion.
    /// </summary>
    public string code { get; set; } = string.Empty;
    public DateTime tr_date { get; set; }
    public int old_use_life { get; set; }
    public int new_useful_life { get; set; }
    public decimal link_no { get; set; }
    public decimal old_cur_deprec { get; set; }
    /// <summary>
    /// New_Cur_deprec keeps its capitals, matching the quoted constant exactly; the other old and
    /// new names are lower case.
    /// </summary>
    public decimal New_Cur_deprec { get; set; }
    public decimal old_acc_deprec { get; set; }
    public decimal new_acc_deprec { get; set; }
    public int seq_no { get; set; }
    public int period { get; set; }

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string tr_date = "\"tr-date\"";
        public const string old_use_life = "\"old-use-life\"";
        public const string new_useful_life = "\"new-useful-life\"";
        public const string link_no = "\"link-no\"";
        public const string old_cur_deprec = "\"old-cur-deprec\"";
        public const string New_Cur_deprec = "\"New-Cur-deprec\"";
        public const string old_acc_deprec = "\"old-acc-deprec\"";
        public const string new_acc_deprec = "\"new-acc-deprec\"";
        public const string seq_no = "\"seq-no\"";
        public const string period = "\"period\"";
    }
}
