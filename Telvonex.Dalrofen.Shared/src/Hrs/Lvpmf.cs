using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Holds one calculated leave figure for each employee and leave code.
/// </summary>
[TableMetadata("PUB.lvpmf", "hrs", Description = "Leave per Person File")]
internal class Lvpmf
{
    /// <summary>
    /// Emp code leaveEmployee
    /// Lvpmf/lvEmpCode/emp-code
    /// </summary>
    public int emp_code { get; set; }

    /// <summary>
    /// Code leaveLongType
    /// Lvpmf/lvCode/code
    /// </summary>
    public string code { get; set; } = string.Empty;

    /// <summary>
    /// Days calc leaveDays
    /// Lvpmf/lvDaysCalc/days-calc
    /// </summary>
    public decimal days_calc { get; set; }

    /// <summary>
    /// Date calc leaveFromDate
    /// Lvpmf/lvDateCalc/date-calc
    /// </summary>
    public DateTime date_calc { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Quoted names, needed because of the hyphens in the column names.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Emp-code is an int, while code is a string.
        /// </summary>
        public const string emp_code = "\"emp-code\"";
        public const string code = "\"code\"";
        /// <summary>
        /// Days-calc is a decimal, so it can hold part days.
        /// </summary>
        public const string days_calc = "\"days-calc\"";
        /// <summary>
        /// An unset value stays DateTime.MinValue rather than null.
        /// </summary>
        public const string date_calc = "\"date-calc\"";
    }
}
