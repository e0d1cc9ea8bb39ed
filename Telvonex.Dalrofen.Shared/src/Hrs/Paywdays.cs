/*
 * Holds one row of PUB.paywdays: work-day counts per week and per year, Saturday and Sunday flags,
 * a decimal days-per-month value, and the id and date of the last change, plus quoted column
 * names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.paywdays", "hrs", Description = "Work days per week associated info")]
internal class Paywdays
{
    public int wd_accum { get; set; }

    /// <summary>
    /// Starts at DateTime.MinValue, so an object built without a stored change date holds the
    /// earliest DateTime instead of a real date.
    /// </summary>
    public DateTime wd_dat_chg { get; set; } = DateTime.MinValue;
    
    public decimal wd_days_month { get; set; }
    
    public string wd_id_chg { get; set; } = string.Empty;
    
    public int wd_per_year { get; set; }
    
    public bool wd_sat { get; set; }
    
    public bool wd_sun { get; set; }
    
    public int workdays { get; set; }

    internal static class Columns
    {
        public const string wd_accum = "\"wd-accum\"";
        public const string wd_dat_chg = "\"wd-dat-chg\"";
        public const string wd_days_month = "\"wd-days-month\"";
        public const string wd_id_chg = "\"wd-id-chg\"";
        public const string wd_per_year = "\"wd-per-year\"";
        public const string wd_sat = "\"wd-sat\"";
        public const string wd_sun = "\"wd-sun\"";
        public const string workdays = "\"workdays\"";
    }
}
