using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// Maps PUB.prostk, the scheduled tasks. Each comment in this class sits below the property it
/// describes.
/// </summary>
[TableMetadata("PUB.prostk", "promun", Description = "Promun Scheduled Tasks")]
internal class Prostk
{
    public int stk_id { get; set; }

    /*  Task identifier, unique for Payment Requests  */
    public string pass_code { get; set; } = string.Empty;

    /*  Task initiator  */
    public string stk_prog_name { get; set; } = string.Empty;

    /*  Program or Module implementing element tasks.  */
    public string stk_prog_parms { get; set; } = string.Empty;

    /*  Program parameters to calling program.  */
    public DateTime stk_date_scheduled { get; set; } = DateTime.MinValue;

    /*  Date task is to scheduled  */
    public decimal stk_time_scheduled { get; set; }

    /*  Time of day task is to be executed  */
    public DateTime stk_date_started { get; set; } = DateTime.MinValue;

    /*  Actual date task is started  */
    public decimal stk_time_started { get; set; }

    /*  Actual time task is started  */
    public string stk_notification { get; set; } = string.Empty;

    /*  Person doing the notification - comma seperated  */
    public string stk_status { get; set; } = string.Empty;

    /*  Task status  */
    public string stk_output { get; set; } = string.Empty;

    /*  Task UPDATE messages  */
    public int stk_type { get; set; }

    /*  Task type 1 = batch   */
    public string stk_report_id { get; set; } = string.Empty;

    /*  Erp signature  */


    internal static class Columns
    {
        /// <summary>
        /// Each quoted name keeps the stk- hyphen form used by the table.
        /// </summary>
        public const string stk_id = "\"stk-id\"";
        public const string pass_code = "\"pass-code\"";
        public const string stk_prog_name = "\"stk-prog-name\"";
        public const string stk_prog_parms = "\"stk-prog-parms\"";
        public const string stk_date_scheduled = "\"stk-date-scheduled\"";
        public const string stk_time_scheduled = "\"stk-time-scheduled\"";
        public const string stk_date_started = "\"stk-date-started\"";
        public const string stk_time_started = "\"stk-time-started\"";
        public const string stk_notification = "\"stk-notification\"";
        public const string stk_status = "\"stk-status\"";
        public const string stk_output = "\"stk-output\"";
        public const string stk_type = "\"stk-type\"";
        public const string stk_report_id = "\"stk-report-id\"";
    }
}
