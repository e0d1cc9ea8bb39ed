/*
 * Maps the PUB.proserver row of service settings: auto-start flags, mail, scanner and fax
 * settings, and a block of scheduler fields. Each scheduler list is stored as one
 * semicolon-separated string, and a matching ...Values property parses that string into a typed
 * list. The parsing runs again on every read and returns a new list, so changing that list never
 * changes the stored string. Only assigning the string property does that. Columns maps each
 * property to its quoted SQL column name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.proserver", "promun", Description = "Promun Services Parameters")]
internal class Proserver
{
    /// <summary>
    /// Each auto_start flag is a plain bool; nothing in this class acts on it.
    /// </summary>
    public bool auto_start_sms { get; set; } 

    public bool auto_start_emailer { get; set; }
    public bool auto_start_scanner { get; set; }
    public bool auto_start_reminder { get; set; }
    public bool mail_via_client_app { get; set; }
    public bool mail_direct { get; set; }
    public string mail_direct_ip { get; set; } = string.Empty;
    public string mail_direct_greeting { get; set; } = string.Empty;
    public string scan_host_ip { get; set; } = string.Empty;
    public string scan_host_account { get; set; } = string.Empty;
    public string scan_host_password { get; set; } = string.Empty;
    /// <summary>
    /// Held as text, so this class never parses or validates the time.
    /// </summary>
    public string shutdown_time { get; set; } = string.Empty;
    public bool auto_start_fax { get; set; }
    public string default_fax_coverpage { get; set; } = string.Empty;
    public string fax_number { get; set; } = string.Empty;
    public string fax_server_name { get; set; } = string.Empty;
    public string fax_office_number { get; set; } = string.Empty;
    public bool hide_on_start { get; set; }
    public string fax_directory { get; set; } = string.Empty;
    /// <summary>
    /// The company number also appears on the Prosup and Splctl rows.
    /// </summary>
    public int company { get; set; }


    // Scheduler
    public string sched_program { get; set; } = string.Empty;
    /// <summary>
    /// Holds dates joined by semicolons, for example "a;b". Parts that are empty are dropped when
    /// split.
    /// </summary>
    public string sched_next_date { get; set; } = string.Empty; // List<DateTime> splitted by ;
    /// <summary>
    /// Empty parts are removed, but a part that is only spaces or "?" is kept and becomes
    /// DateTime.MinValue, as does any part that fails to parse. For "x;?;;" the result is two
    /// MinValue entries. A null or empty string gives an empty list. DateTime.TryParse runs here
    /// with the current culture, unlike the decimal lists, so the same text can parse differently
    /// on another machine.
    /// </summary>
    public List<DateTime> sched_next_dateValues => !string.IsNullOrEmpty(this.sched_next_date)
            ? this.sched_next_date.Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?"
                               ? DateTime.MinValue
                               : DateTime.TryParse(s, out var result)
                                    ? result
                                    : DateTime.MinValue).ToList()
            : [];
    /// <summary>
    /// Semicolon-separated times, parsed by sched_next_timeValues.
    /// </summary>
    public string sched_next_time { get; set; } = string.Empty; // List<decimal> splitted by ;
    /// <summary>
    /// A question mark or bad part becomes zero, so "8.5;?;x" gives 8.5, 0 and 0. Parsing uses the
    /// invariant culture.
    /// </summary>
    public List<decimal> sched_next_timeValues => !string.IsNullOrEmpty(this.sched_next_time)
            ? this.sched_next_time.Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?"
                               ? decimal.Zero
                               : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var result)
                                    ? result
                                    : decimal.Zero).ToList()
            : [];
    /// <summary>
    /// Semicolon-separated whole numbers. A bad part gives 0 rather than being skipped, so each
    /// list entry keeps the position of its non-empty part.
    /// </summary>
    public string sched_step { get; set; } = string.Empty; // List<int> splitted by ;
    /// <summary>
    /// int.TryParse uses the current culture with integer style, so a leading sign is accepted. For
    /// "5;?;abc;-2" the result is 5, 0, 0, -2.
    /// </summary>
    public List<int> sched_stepValues => !string.IsNullOrEmpty(this.sched_step)
            ? this.sched_step.Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?"
                               ? 0
                               : int.TryParse(s, out var result)
                                    ? result
                                    : 0).ToList()
            : [];
    /// <summary>
    /// Semicolon-separated decimals, read with the invariant culture like sched_next_time.
    /// </summary>
    public string sched_interval { get; set; } = string.Empty; // List<decimal> splitted by ;
    /// <summary>
    /// NumberStyles.Number allows a thousands separator and a decimal point, so "1.5;1,000;?" gives
    /// 1.5, 1000 and 0. A comma cannot act as the decimal mark here.
    /// </summary>
    public List<decimal> sched_intervalValues => !string.IsNullOrEmpty(this.sched_interval)
            ? this.sched_interval.Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?"
                               ? decimal.Zero
                               : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var result)
                                    ? result
                                    : decimal.Zero).ToList()
            : [];
    /// <summary>
    /// Plain text with no parsing property, unlike the four scheduler lists above it.
    /// </summary>
    public string sched_email { get; set; } = string.Empty;

    /// <summary>
    /// Only the raw string properties have columns. The computed ...Values lists have none.
    /// </summary>
    internal static class Columns
    {
        public const string auto_start_sms = "\"auto-start-sms\"";
        public const string auto_start_emailer = "\"auto-start-emailer\"";
        public const string auto_start_scanner = "\"auto-start-scanner\"";
        public const string auto_start_reminder = "\"auto-start-reminder\"";
        public const string mail_via_client_app = "\"mail-via-client-app\"";
        public const string mail_direct = "\"mail-direct\"";
        public const string mail_direct_ip = "\"mail-direct-ip\"";
        public const string mail_direct_greeting = "\"mail-direct-greeting\"";
        public const string scan_host_ip = "\"scan-host-ip\"";
        public const string scan_host_account = "\"scan-host-account\"";
        public const string scan_host_password = "\"scan-host-password\"";
        public const string shutdown_time = "\"shutdown-time\"";
        public const string auto_start_fax = "\"auto-start-fax\"";
        public const string default_fax_coverpage = "\"default-fax-coverpage\"";
        public const string fax_number = "\"fax-number\"";
        public const string fax_server_name = "\"fax-server-name\"";
        public const string fax_office_number = "\"fax-office-number\"";
        public const string fax_directory = "\"fax-directory\"";
        public const string hide_on_start = "\"hide-on-start\"";
        public const string company = "\"company\"";

        // Scheduler
        public const string sched_program = "\"sched-program\"";
        public const string sched_next_date = "\"sched-next-date\"";
        public const string sched_next_time = "\"sched-next-time\"";
        public const string sched_step = "\"sched-step\"";
        public const string sched_interval = "\"sched-interval\"";
        public const string sched_email = "\"sched-email\"";
    }
}
