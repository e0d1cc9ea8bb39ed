/*
 * Records one entry in the contractors' history table: the employee code, grade, notch and scale,
 * a contract number with start and end dates, the department, occupation, description and remarks,
 * and the chg_id and chg_date that mark a change.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// paycht. (Contractors History File)
/// </summary>
[TableMetadata("PUB.paycht", "hrs", Description = "paycht. (Contractors History File)")]
internal class Paycht
{
    public int emp_code { get; set; }
    public string grad_nr { get; set; } = string.Empty;
    /// <summary>
    /// notch is a decimal, not an int, so a fractional notch value keeps its digits through the
    /// mapping.
    /// </summary>
    public decimal notch { get; set; }
    public string scale { get; set; } = string.Empty;
    public string contract_no { get; set; } = string.Empty;
    /// <summary>
    /// An unset date holds DateTime.MinValue rather than null. The same holds for end_date and
    /// chg_date.
    /// </summary>
    public DateTime start_date { get; set; } = DateTime.MinValue;
    public DateTime end_date { get; set; } = DateTime.MinValue;
    public string chg_id { get; set; } = string.Empty;
    public DateTime chg_date { get; set; } = DateTime.MinValue;
    public int dept { get; set; }
    public string description { get; set; } = string.Empty;
    public string occupation { get; set; } = string.Empty;
    public string remarks { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string grad_nr = "\"grad-nr\"";
        public const string notch = "\"notch\"";
        public const string scale = "\"scale\"";
        public const string contract_no = "\"contract-no\"";
        public const string start_date = "\"start-date\"";
        public const string end_date = "\"end-date\"";
        public const string chg_id = "\"chg-id\"";
        public const string chg_date = "\"chg-date\"";
        public const string dept = "\"dept\"";
        public const string description = "\"description\"";
        public const string occupation = "\"occupation\"";
        public const string remarks = "\"remarks\"";
    }
}
