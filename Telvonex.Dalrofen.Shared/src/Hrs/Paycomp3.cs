using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Workmens Compensation (Medical Accounts)
/// </summary>
[TableMetadata("PUB.paycomp3", "hrs", Description = "Workmens Compensation (Medical Accounts)")]
internal class Paycomp3
{
    /// <summary>INIT case-no var ?</summary>
    public string case_no { get; set; } = string.Empty;

    /// <summary>INIT wc3-date var 9999/99/99</summary>
    public DateTime wc3_date { get; set; } = DateTime.MinValue;

    /// <summary>INIT wc3-med-supplier var ?</summary>
    public string wc3_med_supplier { get; set; } = string.Empty;

    /// <summary>INIT wc3-stat-code var N999.</summary>
    public int wc3_stat_code { get; set; }

    /// <summary>INIT wc3-amount var ->>>,>>>,>>9.99 Amount</summary>
    public decimal wc3_amount { get; set; }

    /// <summary>INIT wcl-type var ?</summary>
    public string wcl_type { get; set; } = string.Empty;

    /// <summary>
    /// Quoted column names for query text.
    /// </summary>
    internal static class Columns
    {
        public const string case_no = "\"case-no\"";
        public const string wc3_date = "\"wc3-date\"";
        public const string wc3_med_supplier = "\"wc3-med-supplier\"";
        public const string wc3_stat_code = "\"wc3-stat-code\"";
        public const string wc3_amount = "\"wc3-amount\"";
        public const string wcl_type = "\"wcl-type\"";
    }
}
