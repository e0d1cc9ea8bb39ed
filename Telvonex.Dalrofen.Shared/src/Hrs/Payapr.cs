using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Holds an appraisal rating for each employee, criterion and period.
/// </summary>
[TableMetadata("PUB.payapr", "hrs", Description = "Performance Appraisal File")]
internal class Payapr
{
    /// <summary>
    /// Emp code employeeCode
    /// Payapr/empCode/emp-code
    /// </summary>
    public int emp_code { get; set; }

    /// <summary>
    /// Apr type type
    /// Payapr/type/apr-type
    /// </summary>
    public string apr_type { get; set; } = string.Empty;

    /// <summary>
    /// Apr start date startDate
    /// Payapr/startDate/apr-start-date
    /// </summary>
    public DateTime apr_start_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Apr end date endDate
    /// Payapr/endDate/apr-end-date
    /// </summary>
    public DateTime apr_end_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Criterion code crit code
    /// Payapr/criterionCode/crit-code
    /// </summary>
    public int crit_code { get; set; }

    /// <summary>
    /// Apr rating 1 rating1
    /// Payapr/rating1/apr-rating-1
    /// </summary>
    public string apr_rating_1 { get; set; } = string.Empty;

    /// <summary>
    /// Apr rating 2 rating2
    /// Payapr/rating2/apr-rating-2
    /// </summary>
    public string apr_rating_2 { get; set; } = string.Empty;

    /// <summary>
    /// Apr date date
    /// Payapr/date/apr-date
    /// </summary>
    public DateTime apr_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Quoted names for the hyphenated columns.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Emp-code is an int.
        /// </summary>
        public const string emp_code = "\"emp-code\"";
        /// <summary>
        /// Apr-type is a string.
        /// </summary>
        public const string apr_type = "\"apr-type\"";
        /// <summary>
        /// Start and end dates default to DateTime.MinValue when unset.
        /// </summary>
        public const string apr_start_date = "\"apr-start-date\"";
        /// <summary>
        /// The end date also defaults to DateTime.MinValue.
        /// </summary>
        public const string apr_end_date = "\"apr-end-date\"";
        /// <summary>
        /// Crit-code is an int.
        /// </summary>
        public const string crit_code = "\"crit-code\"";
        /// <summary>
        /// The ratings are strings, not numbers.
        /// </summary>
        public const string apr_rating_1 = "\"apr-rating-1\"";
        /// <summary>
        /// This rating is also a string.
        /// </summary>
        public const string apr_rating_2 = "\"apr-rating-2\"";
        /// <summary>
        /// An unset apr-date stays DateTime.MinValue.
        /// </summary>
        public const string apr_date = "\"apr-date\"";
    }
}
