/*
 * Holds one row of the PUB.vcctrl table in settable properties, with the quoted SQL name of each
 * of its 21 columns kept in the nested Columns class.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.vcctrl", "exd", Description = "Costing Control File")]
    internal class Vcctrl
    {
        public int type { get; set; }
        public string desc1 { get; set; } = string.Empty;
        public int enq_col { get; set; }
        public string gl_code { get; set; } = string.Empty;
        public int qty_column { get; set; }
        public int summ_col { get; set; }
        public int exp_type { get; set; }
        /// <summary>
        /// The three bool flags start false on a new instance, so an unset flag and a stored false
        /// look the same.
        /// </summary>
        public bool qty_flag { get; set; }
        public int company { get; set; }
        public bool allow_leased { get; set; }
        public string fund { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        /// <summary>
        /// acct_no is a decimal, while every other number in this class is an int.
        /// </summary>
        public decimal acct_no { get; set; }
        public int code { get; set; }
        public string function { get; set; } = string.Empty;
        public string cost_exp_types { get; set; } = string.Empty;
        public bool disposed { get; set; }

        /// <summary>
        /// Each constant is the column name in double quotes, which a name with a hyphen needs in
        /// SQL. It equals the property name with underscores turned into hyphens, so qty_column
        /// maps to "qty-column".
        /// </summary>
        internal static class Columns
        {
            public const string type = "\"type\"";
            public const string desc1 = "\"desc1\"";
            public const string enq_col = "\"enq-col\"";
            public const string gl_code = "\"gl-code\"";
            public const string qty_column = "\"qty-column\"";
            public const string summ_col = "\"summ-col\"";
            public const string exp_type = "\"exp-type\"";
            public const string qty_flag = "\"qty-flag\"";
            public const string company = "\"company\"";
            public const string allow_leased = "\"allow-leased\"";
            public const string fund = "\"fund\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string acct_no = "\"acct-no\"";
            /// <summary>
            /// function and code are listed in the opposite order to the properties, so match
            /// columns by name, not by position.
            /// </summary>
            public const string function = "\"function\"";
            public const string code = "\"code\"";
            public const string cost_exp_types = "\"cost-exp-types\"";
            public const string disposed = "\"disposed\"";
        }
    }
}
