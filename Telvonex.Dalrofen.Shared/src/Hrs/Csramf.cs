/*
 * Maps PUB.csramf, a row of action settings: description, default time and cost, follow-on action,
 * action code, company, status, tracking type, extension period and notification flags. Its
 * Columns class lists all sixteen fields with no primary-key marker. act_code does appear in the
 * marked key of Csrins, Csrsol, Csrcnct and Csratf.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csramf", "hrs", Description = "csramf. (Action Master File)")]
internal class Csramf
{
    public string act_desc { get; set; } = string.Empty;
    /// <summary>
    /// The default time is text while the default cost is decimal, so any arithmetic on the time
    /// first needs the string parsed.
    /// </summary>
    public string act_default_time { get; set; } = string.Empty;
    public decimal act_default_cost { get; set; }
    public string act_follow_act { get; set; } = string.Empty;
    public string act_code { get; set; } = string.Empty;
    public int company { get; set; }
    /// <summary>
    /// Six booleans split email and SMS notification into control, report and list switches, and
    /// each starts false on a new instance.
    /// </summary>
    public bool auto_email_control { get; set; }
    public bool auto_email_report { get; set; }
    public bool auto_sms_control { get; set; }
    public bool auto_sms_report { get; set; }
    /// <summary>
    /// The extension period is decimal, so fractional values fit; its unit is not recorded in this
    /// class.
    /// </summary>
    public decimal act_ext_period { get; set; }
    public int act_status { get; set; }
    public string act_tracking_type { get; set; } = string.Empty;
    public bool act_gis_tracking { get; set; }
    public bool auto_sms_list { get; set; }
    public bool auto_email_list { get; set; }

    internal static class Columns
    {
        public const string act_desc = "\"act-desc\"";
        public const string act_default_time = "\"act-default-time\"";
        public const string act_default_cost = "\"act-default-cost\"";
        public const string act_follow_act = "\"act-follow-act\"";
        public const string act_code = "\"act-code\"";
        public const string company = "\"company\"";
        public const string auto_email_control = "\"auto-email-control\"";
        public const string auto_email_report = "\"auto-email-report\"";
        public const string auto_sms_control = "\"auto-sms-control\"";
        public const string auto_sms_report = "\"auto-sms-report\"";
        public const string act_ext_period = "\"act-ext-period\"";
        public const string act_status = "\"act-status\"";
        public const string act_tracking_type = "\"act-tracking-type\"";
        public const string act_gis_tracking = "\"act-gis-tracking\"";
        public const string auto_sms_list = "\"auto-sms-list\"";
        public const string auto_email_list = "\"auto-email-list\"";
    }
}
