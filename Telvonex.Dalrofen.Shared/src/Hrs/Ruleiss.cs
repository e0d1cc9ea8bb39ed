/*
 * Models the PUB.ruleiss table. TableMetadata carries the table name and the "hrs" tag, Columns
 * lists twenty quoted column names, and twenty properties of the same names hold one row's values.
 * The properties are declared in a different order from the constants, but each constant has a
 * property with exactly its name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.ruleiss", "hrs",
     Description = "Helpdesk Rule Issue Masterfile")]
    internal class Ruleiss
    {
        internal static class Columns
        {
            public const string iss_desc = "\"iss-desc\"";
            public const string iss_est_cost = "\"iss-est-cost\"";
            public const string iss_controller = "\"iss-controller\"";
            public const string iss_comp_ref = "\"iss-comp-ref\"";
            public const string company = "\"company\"";
            public const string iss_no = "\"iss-no\"";
            public const string iss_report_by = "\"iss-report-by\"";
            public const string iss_report_type = "\"iss-report-type\"";
            public const string iss_file_no = "\"iss-file-no\"";
            public const string iss_department_id = "\"iss-department-id\"";
            public const string iss_priority_id = "\"iss-priority-id\"";
            public const string iss_control_type = "\"iss-control-type\"";
            public const string iss_comp_type = "\"iss-comp-type\"";
            public const string iss_duration = "\"iss-duration\"";
            /// <summary>
            /// Duration appears three ways: iss_duration is a decimal, while iss_duration_hr and
            /// iss_duration_min are separate ints. Nothing in this class keeps the three consistent
            /// with one another.
            /// </summary>
            public const string iss_duration_hr = "\"iss-duration-hr\"";
            public const string iss_duration_min = "\"iss-duration-min\"";
            /// <summary>
            /// iss_controller2 and iss_control_type2 have the same string types as iss_controller
            /// and iss_control_type, so both pairs start as empty strings.
            /// </summary>
            public const string iss_controller2 = "\"iss-controller2\"";
            public const string iss_control_type2 = "\"iss-control-type2\"";
            public const string iss_cat_no = "\"iss-cat-no\"";
            /// <summary>
            /// iss_companyid is an int column separate from company.
            /// </summary>
            public const string iss_companyid = "\"iss-companyid\"";
        }
        public decimal iss_est_cost { get; set; }
        public int company { get; set; }
        public int iss_no { get; set; }
        public string iss_desc { get; set; } = string.Empty;
        public string iss_controller { get; set; } = string.Empty;
        public string iss_comp_ref { get; set; } = string.Empty;
        /// <summary>
        /// iss_report_by is a decimal even though iss_report_type beside it is a string.
        /// </summary>
        public decimal iss_report_by { get; set; }
        public string iss_report_type { get; set; } = string.Empty;
        public string iss_file_no { get; set; } = string.Empty;
        public int iss_department_id { get; set; }
        public int iss_priority_id { get; set; }
        public string iss_control_type { get; set; } = string.Empty;
        public int iss_comp_type { get; set; }
        public decimal iss_duration { get; set; }
        public int iss_duration_hr { get; set; }
        public int iss_duration_min { get; set; }
        public string iss_controller2 { get; set; } = string.Empty;
        public string iss_control_type2 { get; set; } = string.Empty;
        public int iss_cat_no { get; set; }
        public int iss_companyid { get; set; }
    }
}
