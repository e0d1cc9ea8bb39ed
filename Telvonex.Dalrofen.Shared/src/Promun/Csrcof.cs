/*
 * Maps a PUB.csrcof row holding directory paths, email and SMS switches, weekend working flags,
 * offline settings, a last issue number and a company number. Properties use underscores where the
 * database columns use hyphens. The nested Columns class supplies each hyphenated name already
 * wrapped in double quotes, ready for query text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// system file. (contains the complaints register system parameters)
    /// </summary>
    [TableMetadata("PUB.csrcof", "promun", Description = "system file. (contains the complaints register system parameters)")]
    internal class Csrcof
    {
        public string dir_template { get; set; } = string.Empty;
        public string dir_results { get; set; } = string.Empty;
        public bool check_debtors { get; set; }
        public string debtor_email { get; set; } = string.Empty;
        public bool auto_email_report { get; set; }
        public bool auto_email_control { get; set; }
        public bool auto_sms_report { get; set; }
        public bool auto_sms_control { get; set; }
        public string dir_offline { get; set; } = string.Empty;
        /// <summary>
        /// The two weekend flags are independent booleans, and both default to false.
        /// </summary>
        public bool work_saturday { get; set; }
        public bool work_sunday { get; set; }
        public bool offline_system { get; set; }
        public string offline_code { get; set; } = string.Empty;
        /// <summary>
        /// This is an Int32, so a new instance starts at zero.
        /// </summary>
        public int last_iss_no { get; set; }
        public int company { get; set; }

		/// <summary>
		/// The constants are not in property order, since the four auto flags come first. Match a
		/// constant to its property by name, for example dir_template to "dir-template".
		/// </summary>
		internal static class Columns
	    {
			public const string auto_email_report = "\"auto-email-report\"";
		    public const string auto_email_control = "\"auto-email-control\"";
		    public const string auto_sms_report = "\"auto-sms-report\"";
		    public const string auto_sms_control = "\"auto-sms-control\"";
		    public const string dir_template = "\"dir-template\"";
		    public const string dir_results = "\"dir-results\"";
		    public const string check_debtors = "\"check-debtors\"";
		    public const string debtor_email = "\"debtor-email\"";
		    public const string dir_offline = "\"dir-offline\"";
		    public const string work_saturday = "\"work-saturday\"";
		    public const string work_sunday = "\"work-sunday\"";
		    public const string offline_system = "\"offline-system\"";
		    public const string offline_code = "\"offline-code\"";
		    public const string last_iss_no = "\"last-iss-no\"";
		    public const string company = "\"company\"";
	    }
	}
}
