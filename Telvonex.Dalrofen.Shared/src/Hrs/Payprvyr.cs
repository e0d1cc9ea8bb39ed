/*
 * Holds one row of PUB.payprvyr: an int emp_code, a text crse_code and py_result, and numeric
 * py_year, py_amount and py_cheque, with Columns giving the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.payprvyr", "hrs", Description = "Private Study Years")]
    internal class Payprvyr
    {
        public int emp_code { get; set; } = 0;
        public string crse_code { get; set; } = string.Empty;
        public string py_result { get; set; } = string.Empty;
        public int py_year { get; set; } = 0;
        /// <summary>
        /// py_amount is a decimal, which holds base-10 amounts exactly, while py_year and py_cheque
        /// are ints that start at 0.
        /// </summary>
        public decimal py_amount { get; set; } = 0m;
        public int py_cheque { get; set; } = 0;

        internal static class Columns
        {
            public const string emp_code = "\"emp-code\"";
            public const string crse_code = "\"crse-code\"";
            public const string py_year = "\"py-year\"";
            public const string py_amount = "\"py-amount\"";
            public const string py_cheque = "\"py-cheque\"";
            public const string py_result = "\"py-result\"";
        }
    }
}
