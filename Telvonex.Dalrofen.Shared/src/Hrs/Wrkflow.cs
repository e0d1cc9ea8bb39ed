/*
 * Models the PUB.wrkflow table and adds auth_dateValues, a read-only list parsed from the
 * auth_date text column on each read. Columns holds eighteen quoted column names matching the
 * eighteen stored properties. auth_dateValues has no constant because it is computed.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.wrkflow", "hrs",
     Description = "Work Flow file for leave app. (Temporary work flow for leave application)")]
    internal class Wrkflow
    {
        internal static class Columns
        {
            public const string wf_type = "\"wf-type\"";
            public const string wf_level = "\"wf-level\"";
            public const string wf_seq = "\"wf-seq\"";
            public const string origin_user = "\"origin-user\"";
            public const string emp_code = "\"emp-code\"";
            public const string super_post = "\"super-post\"";
            public const string super_assist_post = "\"super-assist-post\"";
            public const string current_post = "\"current-post\"";
            public const string description = "\"description\"";
            /// <summary>
            /// from_date, to_date and wf_date are DateTime values starting at DateTime.MinValue,
            /// while wf_time, auth_time and auth_date are stored as strings.
            /// </summary>
            public const string from_date = "\"from-date\"";
            public const string wf_time = "\"wf-time\"";
            public const string wf_status = "\"wf-status\"";
            public const string to_date = "\"to-date\"";
            public const string wf_num = "\"wf-num\"";
            public const string wf_date = "\"wf-date\"";
            public const string auth_time = "\"auth-time\"";
            public const string auth_date = "\"auth-date\"";
            public const string emp_auth = "\"emp-auth\"";
        }
        public string wf_type { get; set; } = string.Empty;
        public int wf_level { get; set; }
        public int wf_seq { get; set; }
        public string origin_user { get; set; } = string.Empty;
        public int emp_code { get; set; }
        public string super_post { get; set; } = string.Empty;
        public string super_assist_post { get; set; } = string.Empty;
        public string current_post { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        public DateTime from_date { get; set; } = DateTime.MinValue;
        public string wf_time { get; set; } = string.Empty;
        public string wf_status { get; set; } = string.Empty;
        public DateTime to_date { get; set; } = DateTime.MinValue;
        public int wf_num { get; set; }
        public DateTime wf_date { get; set; } = DateTime.MinValue;
        public string auth_time { get; set; } = string.Empty;
        /// <summary>
        /// auth_date holds a semicolon-separated list of date texts rather than one date, and
        /// auth_dateValues is the typed view of it.
        /// </summary>
        public string auth_date { get; set; } = string.Empty;
        public List<DateTime> auth_dateValues
        {
            get
            {
                // An empty auth_date gives an empty list. An entry that is whitespace, "?" or
                // unparsable becomes DateTime.MinValue. For example, "?;  ;bad" gives three
                // MinValue items, while ";;" gives an empty list because RemoveEmptyEntries drops
                // every piece.
                if (string.IsNullOrEmpty(auth_date))
                    return new List<DateTime>();
                else
                    return auth_date
                        .Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            // DateTime.TryParse is given no culture here, so it reads each entry
                            // with the current culture. The same text can yield different dates,
                            // or fail, under different culture settings, unlike the
                            // invariant-culture parsing in Telabf.
                            return string.IsNullOrWhiteSpace(s) || s == "?" ? DateTime.MinValue : (DateTime.TryParse(s, out var value) ? value : DateTime.MinValue);
                        })
                        .ToList();
            }
        }
        public string emp_auth { get; set; } = string.Empty;
    }
}
