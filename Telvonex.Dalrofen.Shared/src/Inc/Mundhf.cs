/*
 * Holds one row of PUB.mundhf, which its attribute describes as the debtors deposit history file.
 * It pairs settable properties with the quoted column names in the nested Columns class. Its three
 * DateTime fields, ref_date, eff_date and eff_datetime, all default to DateTime.MinValue, and
 * every other field starts empty or at zero.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.mundhf", "inc", Description = "Debtors Deposit History File. (Deposits History File)")]
    internal class Mundhf
    {

        public decimal acc { get; set; } = 0m;
        public DateTime ref_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// This column is named refer rather than ref, so unlike the other tables it needs no @
        /// escape, and it must be addressed as "refer".
        /// </summary>
        public string refer { get; set; } = string.Empty;
        public decimal amount { get; set; } = 0m;
        public int bmf_type { get; set; } = 0;
        public string dep_guar { get; set; } = string.Empty;
        public int dt { get; set; } = 0;
        public int company { get; set; } = 0;
        public string prog { get; set; } = string.Empty;
        public string signon { get; set; } = string.Empty;
        public string capt_code { get; set; } = string.Empty;
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public decimal link_no { get; set; } = 0m;
        /// <summary>
        /// eff_datetime is a separate column from eff_date, and both are DateTime here. Setting one
        /// does not fill the other.
        /// </summary>
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; } = 0m;
        public decimal curr_amount { get; set; } = 0m;

        internal static class Columns
        {
            public const string acc = "\"acc\"";
            public const string ref_date = "\"ref-date\"";
            public const string refer = "\"refer\"";
            public const string amount = "\"amount\"";
            public const string bmf_type = "\"bmf-type\"";
            public const string dep_guar = "\"dep-guar\"";
            public const string dt = "\"dt\"";
            public const string company = "\"company\"";
            public const string prog = "\"prog\"";
            public const string signon = "\"signon\"";
            public const string capt_code = "\"capt-code\"";
            public const string eff_date = "\"eff-date\"";
            public const string link_no = "\"link-no\"";
            public const string eff_datetime = "\"eff-datetime\"";
            /// <summary>
            /// The currency column names keep their underscores, so they cannot be derived from the
            /// property name by swapping underscores for hyphens.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
