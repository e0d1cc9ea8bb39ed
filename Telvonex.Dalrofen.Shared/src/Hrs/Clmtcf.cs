/*
 * Holds one claim header from PUB.clmtcf: claim number, type, employee, claim date, decimal total,
 * status, dependant code, order type, and processed and captured dates. claim_no, type and
 * emp_code also appear on each Clmdcf line, and dep_code has the same string shape as
 * Clmdep.dep_code.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.clmtcf", "hrs", Description = "Claim Header File")]
internal class Clmtcf
{
    public int claim_no { get; set; }
    public string type { get; set; } = string.Empty;
    public int emp_code { get; set; }
    public DateTime claim_date { get; set; } = DateTime.MinValue;
    public decimal claim_total { get; set; }
    public string rec_status { get; set; } = string.Empty;
    public string dep_code { get; set; } = string.Empty;
    /// <summary>
    /// All three dates default to DateTime.MinValue, so date_processed reads as that value until it
    /// is set.
    /// </summary>
    public string ord_type { get; set; } = string.Empty;
    public DateTime date_processed { get; set; } = DateTime.MinValue;
    public DateTime date_captured { get; set; } = DateTime.MinValue;


    internal static class Columns
    {
        public const string claim_no = "\"claim-no\"";
        public const string type = "\"type\"";
        public const string emp_code = "\"emp-code\"";
        public const string claim_date = "\"claim-date\"";
        public const string claim_total = "\"claim-total\"";
        public const string rec_status = "\"rec-status\"";
        public const string dep_code = "\"dep-code\"";
        public const string ord_type = "\"ord-type\"";
        public const string date_processed = "\"date-processed\"";
        public const string date_captured = "\"date-captured\"";
    }
}
