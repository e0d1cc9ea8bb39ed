/*
 * Maps PUB.csrfbk feedback rows: an issue number, action number and feedback number, with
 * description text, an employee code and type, a creation date, company, pass code and effective
 * date.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrfbk", "hrs", Description = "csrfbk. (Action feedback file)")]
internal class Csrfbk
{
    public int iss_no { get; set; }
    public int act_no { get; set; }
    public int fbk_no { get; set; }
    public string description { get; set; } = string.Empty;
    public int emp_code { get; set; }
    /// <summary>
    /// create_date and eff_date are DateTime values with no time string beside them, unlike the
    /// split date and time used in Csratf.
    /// </summary>
    public DateTime create_date { get; set; } = DateTime.MinValue;
    public int company { get; set; }
    public string pass_code { get; set; } = string.Empty;
    public DateTime eff_date { get; set; } = DateTime.MinValue;
    public string emp_type { get; set; } = string.Empty;

    /// <summary>
    /// No key is marked in Columns.
    /// </summary>
    internal static class Columns
    {
        public const string iss_no = "\"iss-no\"";
        public const string act_no = "\"act-no\"";
        public const string fbk_no = "\"fbk-no\"";
        public const string description = "\"description\"";
        public const string emp_code = "\"emp-code\"";
        public const string create_date = "\"create-date\"";
        public const string company = "\"company\"";
        public const string pass_code = "\"pass-code\"";
        public const string eff_date = "\"eff-date\"";
        public const string emp_type = "\"emp-type\"";
    }
}
