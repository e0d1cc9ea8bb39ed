/*
 * Maps PUB.payvote rows: an employee code, a string major, an int vo_percent, a vo_dat_chg date
 * and a vo_id_chg string, with Columns giving the quoted names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Major Breakdown Percentages
/// </summary>
[TableMetadata("PUB.payvote", schema: "hrs", Description = "Major Breakdown Percentages")]
internal class Payvote
{
    public int emp_code { get; set; } = 0;

    public string major { get; set; } = string.Empty;

    /// <summary>
    /// Being an int, this holds no fractional percentage. Nothing in the class checks its range or
    /// whether an employee's rows add up to any total.
    /// </summary>
    public int vo_percent { get; set; } = 0;

    public DateTime vo_dat_chg { get; set; } = DateTime.MinValue;

    public string vo_id_chg { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string major = "\"major\"";
        public const string vo_percent = "\"vo-percent\"";
        public const string vo_dat_chg = "\"vo-dat-chg\"";
        public const string vo_id_chg = "\"vo-id-chg\"";
    }
}
