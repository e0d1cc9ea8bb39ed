/*
 * Holds one row of PUB.payprv: an int emp_code and dept plus text fields major, crse_code,
 * prv_main, prv_other, prv_cat and prv_app. Each field has an empty or zero default, and Columns
 * gives the quoted, hyphenated column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.payprv", "hrs", Description = "Private Study File")]
    internal class Payprv
    {
        public int emp_code { get; set; } = 0;
        public int dept { get; set; } = 0;
        public string major { get; set; } = string.Empty;
        /// <summary>
        /// crse_code is text and emp_code is an int, the same types as in Payprvyr, so rows of the
        /// two classes can be matched on both fields without conversion.
        /// </summary>
        public string crse_code { get; set; } = string.Empty;
        public string prv_main { get; set; } = string.Empty;
        public string prv_other { get; set; } = string.Empty;
        public string prv_cat { get; set; } = string.Empty;
        public string prv_app { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string emp_code = "\"emp-code\"";
            public const string dept = "\"dept\"";
            public const string major = "\"major\"";
            public const string crse_code = "\"crse-code\"";
            public const string prv_main = "\"prv-main\"";
            public const string prv_other = "\"prv-other\"";
            public const string prv_cat = "\"prv-cat\"";
            public const string prv_app = "\"prv-app\"";
        }
    }
}
