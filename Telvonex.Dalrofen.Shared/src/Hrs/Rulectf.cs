/*
 * Models the PUB.rulectf table. The attribute names the table, Columns gives the quoted column
 * names, and nine properties carry one row's values, with strings starting empty rather than null.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.rulectf", "hrs",
     Description = "rulectf")]
    internal class Rulectf
    { 
        internal static class Columns
        {
            public const string cor_ref = "\"cor-ref\"";
            public const string cor_date = "\"cor-date\"";
            public const string cor_time = "\"cor-time\"";
            public const string cor_cost = "\"cor-cost\"";
            public const string company = "\"company\"";
            public const string act_no = "\"act-no\"";
            public const string cor_no = "\"cor-no\"";
            public const string iss_no = "\"iss-no\"";
            public const string cor_code = "\"cor-code\"";
        }
        public string cor_ref { get; set; } = string.Empty;
        /// <summary>
        /// The date and the time of day are separate columns. cor_date is a DateTime that starts at
        /// DateTime.MinValue, while cor_time is kept as text and is not merged into it.
        /// </summary>
        public DateTime cor_date { get; set; } = DateTime.MinValue;
        public string cor_time { get; set; } = string.Empty;
        public decimal cor_cost { get; set; }
        public int company { get; set; }
        public int act_no { get; set; }
        public int cor_no { get; set; }
        public int iss_no { get; set; }
        public string cor_code { get; set; } = string.Empty;
    }
}
