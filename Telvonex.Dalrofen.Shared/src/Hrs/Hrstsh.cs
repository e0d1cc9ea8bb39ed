/*
 * Maps one row of PUB.hrstsh, a timesheet master record, to an object, with a nested Columns class
 * listing each quoted column name under its property's name. Dates default to DateTime.MinValue
 * and strings to empty, so a new instance has no null members; times, durations and bill_ind are
 * all plain strings.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.hrstsh", "hrs", Description = "Timesheet. (Timesheet Master)")]
internal class Hrstsh
{
    public int emp_code { get; set; }
    /// <summary>
    /// Each sheet's start and end are split into a date and a separate text time, so a full moment
    /// needs the date and its matching time field combined by the caller.
    /// </summary>
    public DateTime sht_start_date { get; set; } = DateTime.MinValue;
    public string sht_start_time { get; set; } = string.Empty;
    public DateTime sht_end_date { get; set; } = DateTime.MinValue;
    public string actual_time { get; set; } = string.Empty;
    public string bill_time { get; set; } = string.Empty;
    public string description { get; set; } = string.Empty;
    public int seq_no { get; set; }
    public string sht_end_time { get; set; } = string.Empty;
    public string bill_ind { get; set; } = string.Empty;
    public string order_no { get; set; } = string.Empty;
    public int iss_no { get; set; }
    public string invoice_no { get; set; } = string.Empty;
    public string quote_no { get; set; } = string.Empty;
    public string cust { get; set; } = string.Empty;
    public int cd { get; set; }
    public int period { get; set; }

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string sht_start_date = "\"sht-start-date\"";
        public const string sht_start_time = "\"sht-start-time\"";
        public const string sht_end_date = "\"sht-end-date\"";
        public const string actual_time = "\"actual-time\"";
        public const string bill_time = "\"bill-time\"";
        public const string description = "\"description\"";
        public const string seq_no = "\"seq-no\"";
        public const string sht_end_time = "\"sht-end-time\"";
        public const string bill_ind = "\"bill-ind\"";
        public const string order_no = "\"order-no\"";
        public const string iss_no = "\"iss-no\"";
        public const string invoice_no = "\"invoice-no\"";
        public const string quote_no = "\"quote-no\"";
        public const string cust = "\"cust\"";
        /// <summary>
        /// Short names such as cd keep their column spelling, quoted like the rest.
        /// </summary>
        public const string cd = "\"cd\"";
        public const string period = "\"period\"";
    }
}
