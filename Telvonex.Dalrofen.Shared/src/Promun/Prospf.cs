/*
 * Maps one row of the PUB.prospf table, a spooled job with its number, period, run date and time,
 * program, login, users to inform, report id and effective date. Columns gives the quoted SQL name
 * of each column.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.prospf", "promun", Description = "Spooller")]
internal class Prospf
{
    public int spf_id { get; set; }                 /*  Job No, is Report Sequence No  */
    public int period { get; set; }
    public DateTime spf_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Unlike spf_date, the time is stored as text, so a date and time comparison must combine the
    /// two fields itself.
    /// </summary>
    public string spf_time { get; set; } = string.Empty;
    public string spf_program { get; set; } = string.Empty;
    public string spf_login { get; set; } = string.Empty;             /*  Job User           */
    public string user_links { get; set; } = string.Empty;    /*  Person to be Informed of Job Status */
    public string spf_report_id { get; set; } = string.Empty; /*  Report Description */
    /// <summary>
    /// Stays DateTime.MinValue until a value is assigned.
    /// </summary>
    public DateTime eff_date { get; set; } = DateTime.MinValue;              /*  Effective Date in next period */


    internal static class Columns
    {
        public const string spf_id = "\"spf-id\"";
        public const string period = "\"period\"";
        public const string spf_date = "\"spf-date\"";
        public const string spf_time = "\"spf-time\"";
        public const string spf_program = "\"spf-program\"";
        public const string spf_login = "\"spf-login\"";
        public const string user_links = "\"user-links\"";
        public const string spf_report_id = "\"spf-report-id\"";
        public const string eff_date = "\"eff-date\"";
    }
}
