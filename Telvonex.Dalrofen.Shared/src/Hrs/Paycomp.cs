using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Workmens Compensation Loss Control
/// </summary>
[TableMetadata("PUB.paycomp", "hrs", Description = "Workmens Compensation Loss Control")]
internal class Paycomp
{
    /// <summary>
    /// Employee the claim belongs to. case_no is the text key shared with Paycomp2 and Paycomp3.
    /// </summary>
    public int emp_code { get; set; }

    /// <summary>INIT case-no var ?</summary>
    public string case_no { get; set; } = string.Empty;

    /// <summary>INIT major var ?</summary>
    public string major { get; set; } = string.Empty;

    /// <summary>INIT minor var ?</summary>
    public string minor { get; set; } = string.Empty;

    /// <summary>INIT acc-date var 9999/99/99</summary>
    public DateTime acc_date { get; set; } = DateTime.MinValue;

    /// <summary>INIT acc-occ var ?</summary>
    public string acc_occ { get; set; } = string.Empty;

    /// <summary>INIT acc-desc var ?</summary>
    public string acc_desc { get; set; } = string.Empty;

    /// <summary>INIT wc2-date var 9999/99/99</summary>
    public DateTime wc2_date { get; set; } = DateTime.MinValue;

    /// <summary>INIT wc5-date var 9999/99/99</summary>
    public DateTime wc5_date { get; set; } = DateTime.MinValue;

    /// <summary>INIT wc5-date-fin var 9999/99/99</summary>
    public DateTime wc5_date_fin { get; set; } = DateTime.MinValue;

    /// <summary>INIT wc6-date var 9999/99/99</summary>
    public DateTime wc6_date { get; set; } = DateTime.MinValue;

    /// <summary>INIT iod-date var 9999/99/99</summary>
    public DateTime iod_date { get; set; } = DateTime.MinValue;

    /// <summary>Claim No Is Unique Within Dept. (Maintained By Logic)</summary>
    public int claim_no { get; set; }

    /// <summary>
    /// Quoted column names, with the property's underscores shown as hyphens.
    /// </summary>
    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string case_no = "\"case-no\"";
        public const string major = "\"major\"";
        public const string minor = "\"minor\"";
        public const string acc_date = "\"acc-date\"";
        public const string acc_occ = "\"acc-occ\"";
        public const string acc_desc = "\"acc-desc\"";
        public const string wc2_date = "\"wc2-date\"";
        public const string wc5_date = "\"wc5-date\"";
        public const string wc5_date_fin = "\"wc5-date-fin\"";
        public const string wc6_date = "\"wc6-date\"";
        public const string iod_date = "\"iod-date\"";
        public const string claim_no = "\"claim-no\"";
    }
}
