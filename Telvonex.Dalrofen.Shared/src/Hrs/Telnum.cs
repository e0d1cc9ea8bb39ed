/*
 * Models the PUB.telnum table. Columns lists seven quoted column names, and seven properties of
 * the same names hold a row's values.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.telnum", "hrs",
     Description = "telnum. (Telephone Numbers table)")]
    internal class Telnum
    {
        internal static class Columns
        {
            public const string tel_type = "\"tel-type\"";
            public const string tel_code = "\"tel-code\"";
            public const string tel_number = "\"tel-number\"";
            public const string default_number = "\"default-number\"";
            public const string gl_account = "\"gl-account\"";
            public const string emp_code = "\"emp-code\"";
            public const string tel_id = "\"tel-id\"";
        }
        public string tel_type { get; set; } = string.Empty;
        public string tel_code { get; set; } = string.Empty;
        public string tel_number { get; set; } = string.Empty;
        /// <summary>
        /// default_number is a bool and gl_account a decimal. Both start at their type defaults,
        /// false and 0.
        /// </summary>
        public bool default_number { get; set; }
        public decimal gl_account { get; set; }
        public int emp_code { get; set; }
        /// <summary>
        /// tel_id and emp_code also appear in Teltdf, with the same names and int type.
        /// </summary>
        public int tel_id { get; set; }
    }
}
