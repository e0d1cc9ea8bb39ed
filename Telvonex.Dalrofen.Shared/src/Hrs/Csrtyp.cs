/*
 * Maps one row of PUB.csrtyp to an object of integer keys, a description and four boolean flags,
 * with a nested Columns class giving each column's quoted SQL name under the property's own name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrtyp", "hrs", Description = "csrtyp. (complaints register complaint type)")]
internal class Csrtyp
{
    public int type_no { get; set; }
    public string description { get; set; } = string.Empty;
    public int company { get; set; }
    public int department_no { get; set; }
    public bool auto_email_report { get; set; }
    public bool auto_email_control { get; set; }
    public bool auto_sms_report { get; set; }
    public bool auto_sms_control { get; set; }
    public int cat_no { get; set; }

    internal static class Columns
    {
        /// <summary>
        /// Each name is wrapped in double quotes because the hyphen would otherwise split it in
        /// SQL, so pasting the constant into query text yields one delimited identifier.
        /// </summary>
        public const string type_no = "\"type-no\"";
        public const string description = "\"description\"";
        public const string company = "\"company\"";
        public const string department_no = "\"department-no\"";
        public const string auto_email_report = "\"auto-email-report\"";
        public const string auto_email_control = "\"auto-email-control\"";
        public const string auto_sms_report = "\"auto-sms-report\"";
        public const string auto_sms_control = "\"auto-sms-control\"";
        public const string cat_no = "\"cat-no\"";
    }
}
