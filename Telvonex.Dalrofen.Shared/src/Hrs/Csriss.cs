/*
 * Maps PUB.csriss, the issue master row, with forty-three fields. They cover description,
 * estimates, report, due and end moments, controllers, the current holder, contact, problem
 * location, status, priority and display names. Columns lists every field with no key marker.
 * Dates are DateTime while the matching times are strings, and numeric links to department,
 * priority, status and company sit beside text codes.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csriss", "hrs", Description = "Helpdesk Issues Masterfile")]
internal class Csriss
{
    public string iss_desc { get; set; } = string.Empty;
    /// <summary>
    /// The estimated time is text while the estimated cost is decimal, so the two are stored in
    /// different forms.
    /// </summary>
    public string iss_est_time { get; set; } = string.Empty;
    public decimal iss_est_cost { get; set; }
    /// <summary>
    /// The report, end and due moments each split into a DateTime date and a string time, and no
    /// field here joins them.
    /// </summary>
    public DateTime iss_report_date { get; set; } = DateTime.MinValue;
    public string iss_report_time { get; set; } = string.Empty;
    public string iss_controller { get; set; } = string.Empty;
    public string iss_comp_ref { get; set; } = string.Empty;
    public int company { get; set; }
    public DateTime iss_end_date { get; set; } = DateTime.MinValue;
    public string iss_end_time { get; set; } = string.Empty;
    public string iss_due_time { get; set; } = string.Empty;
    public DateTime iss_due_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// complete starts false and iss_status starts at zero; nothing in this class keeps the two
    /// consistent.
    /// </summary>
    public bool complete { get; set; }
    public int iss_no { get; set; }
    /// <summary>
    /// iss_report_by is decimal, while iss_reporter_company and the other numeric links are int.
    /// </summary>
    public decimal iss_report_by { get; set; }
    public string iss_report_type { get; set; } = string.Empty;
    public string iss_file_no { get; set; } = string.Empty;
    /// <summary>
    /// iss_department_id and iss_problem_dept_id are separate integers and can hold different
    /// department numbers.
    /// </summary>
    public int iss_department_id { get; set; }
    public int iss_priority_id { get; set; }
    public string iss_control_type { get; set; } = string.Empty;
    public int iss_comp_type { get; set; }
    public int iss_status { get; set; }
    /// <summary>
    /// The current person and its type, like the two controller and control-type pairs, are text
    /// codes, with matching name fields further down.
    /// </summary>
    public string iss_current_person { get; set; } = string.Empty;
    public string iss_current_person_type { get; set; } = string.Empty;
    /// <summary>
    /// The second controller pair, iss_controller2 and iss_control_type2, parallels the first and
    /// has its own name field, iss_controller_name2.
    /// </summary>
    public string iss_controller2 { get; set; } = string.Empty;
    public string iss_control_type2 { get; set; } = string.Empty;
    public string iss_contact_name { get; set; } = string.Empty;
    public string iss_contact_no { get; set; } = string.Empty;
    public int iss_problem_dept_id { get; set; }
    public string iss_problem_location { get; set; } = string.Empty;
    /// <summary>
    /// iss_internet and iss_test are booleans that start false.
    /// </summary>
    public bool iss_internet { get; set; }
    /// <summary>
    /// pass_code and eff_date recur with the same names in Corftf, Csratf, Csrctf and Csrfbk.
    /// </summary>
    public string pass_code { get; set; } = string.Empty;
    public DateTime eff_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// offline_iss_no is text, unlike the integer iss_no.
    /// </summary>
    public string offline_iss_no { get; set; } = string.Empty;
    public string iss_controller_name2 { get; set; } = string.Empty;
    public string iss_current_name { get; set; } = string.Empty;
    public string iss_reporter_name { get; set; } = string.Empty;
    public string iss_controller_name { get; set; } = string.Empty;
    public string iss_type_name { get; set; } = string.Empty;
    public int iss_reporter_company { get; set; }
    public bool iss_test { get; set; }
    public string iss_remarks { get; set; } = string.Empty;
    /// <summary>
    /// iss_priority and iss_priority_id are both integers, held separately.
    /// </summary>
    public int iss_priority { get; set; }

    /// <summary>
    /// Columns keeps each quoted name in the same order as the properties above.
    /// </summary>
    internal static class Columns
    {
        public const string iss_desc = "\"iss-desc\"";
        public const string iss_est_time = "\"iss-est-time\"";
        public const string iss_est_cost = "\"iss-est-cost\"";
        public const string iss_report_date = "\"iss-report-date\"";
        public const string iss_report_time = "\"iss-report-time\"";
        public const string iss_controller = "\"iss-controller\"";
        public const string iss_comp_ref = "\"iss-comp-ref\"";
        public const string company = "\"company\"";
        public const string iss_end_date = "\"iss-end-date\"";
        public const string iss_end_time = "\"iss-end-time\"";
        public const string iss_due_time = "\"iss-due-time\"";
        public const string iss_due_date = "\"iss-due-date\"";
        public const string complete = "\"complete\"";
        public const string iss_no = "\"iss-no\"";
        public const string iss_report_by = "\"iss-report-by\"";
        public const string iss_report_type = "\"iss-report-type\"";
        public const string iss_file_no = "\"iss-file-no\"";
        public const string iss_department_id = "\"iss-department-id\"";
        public const string iss_priority_id = "\"iss-priority-id\"";
        public const string iss_control_type = "\"iss-control-type\"";
        public const string iss_comp_type = "\"iss-comp-type\"";
        public const string iss_status = "\"iss-status\"";
        public const string iss_current_person = "\"iss-current-person\"";
        public const string iss_current_person_type = "\"iss-current-person-type\"";
        public const string iss_controller2 = "\"iss-controller2\"";
        public const string iss_control_type2 = "\"iss-control-type2\"";
        public const string iss_contact_name = "\"iss-contact-name\"";
        public const string iss_contact_no = "\"iss-contact-no\"";
        public const string iss_problem_dept_id = "\"iss-problem-dept-id\"";
        public const string iss_problem_location = "\"iss-problem-location\"";
        public const string iss_internet = "\"iss-internet\"";
        public const string pass_code = "\"pass-code\"";
        public const string eff_date = "\"eff-date\"";
        public const string offline_iss_no = "\"offline-iss-no\"";
        public const string iss_controller_name2 = "\"iss-controller-name2\"";
        public const string iss_current_name = "\"iss-current-name\"";
        public const string iss_reporter_name = "\"iss-reporter-name\"";
        public const string iss_controller_name = "\"iss-controller-name\"";
        public const string iss_type_name = "\"iss-type-name\"";
        public const string iss_reporter_company = "\"iss-reporter-company\"";
        public const string iss_test = "\"iss-test\"";
        public const string iss_remarks = "\"iss-remarks\"";
        public const string iss_priority = "\"iss-priority\"";
    }
}
