/*
 * Represents one PUB.paywrk row: an employee code and department, a text description, and start
 * and expiry dates, with matching quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.paywrk", "hrs", Description = "paywrk contains information of any private work done.")]
internal class Paywrk
{
    public int emp_code { get; set; }
    
    /// <summary>
    /// Dept/Depot of the employee.
    /// </summary>
    public int dept { get; set; }
    
    /// <summary>
    /// Both dates default to DateTime.MinValue, so an unset start or expiry date sorts before every
    /// real date in any comparison.
    /// </summary>
    public DateTime wrk_st_date { get; set; } = DateTime.MinValue;
    
    public string wrk_descr { get; set; } = string.Empty;
    
    public DateTime wrk_exp_date { get; set; } = DateTime.MinValue;

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string wrk_st_date = "\"wrk-st-date\"";
        public const string wrk_descr = "\"wrk-descr\"";
        public const string wrk_exp_date = "\"wrk-exp-date\"";
        public const string dept = "\"dept\"";
    }
}
