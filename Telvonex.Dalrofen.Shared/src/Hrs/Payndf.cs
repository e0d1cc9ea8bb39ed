/*
 * Holds one row of PUB.payndf for an emp_code, with a code, a seq_no, tr_date and eff_date, a
 * descr, a decimal amt, a signon string and emp_param text. Columns gives each quoted column name.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.payndf", "hrs", Description = "Notes masterfile")]
    internal class Payndf
    {
        public int emp_code { get; set; }
        public string code { get; set; } = string.Empty;
        public int seq_no { get; set; }
        /// <summary>
        /// Both dates default to DateTime.MinValue and every string to string.Empty, so a freshly
        /// built row has no null members.
        /// </summary>
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public string descr { get; set; } = string.Empty;
        public decimal amt { get; set; }
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public string signon { get; set; } = string.Empty;
        public string emp_param { get; set; } = string.Empty;

        internal static class Columns
        {
            /// <summary>
            /// Column names keep their hyphens, as in "emp-code", and the double quotes let each be
            /// used as one identifier.
            /// </summary>
            public const string emp_code = "\"emp-code\"";
            public const string code = "\"code\"";
            public const string seq_no = "\"seq-no\"";
            public const string tr_date = "\"tr-date\"";
            public const string descr = "\"descr\"";
            public const string amt = "\"amt\"";
            public const string eff_date = "\"eff-date\"";
            public const string signon = "\"signon\"";
            public const string emp_param = "\"emp-param\"";
        }
    }
}
