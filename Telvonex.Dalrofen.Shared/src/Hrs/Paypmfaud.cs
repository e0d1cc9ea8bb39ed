/*
 * Holds one row of PUB.paypmfaud: an int emp_code, a tr_date, a field name in fld, before and
 * after values both stored as text, and int seq_no and action. Each field has an empty, zero or
 * DateTime.MinValue default, and Columns gives the quoted, hyphenated column names.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.paypmfaud", "hrs", Description = "payroll employee details audit trail")]
    internal class Paypmfaud
    {
        public int emp_code { get; set; } = 0;
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public string fld { get; set; } = string.Empty;
        public string before { get; set; } = string.Empty;
        public string after { get; set; } = string.Empty;
        public int seq_no { get; set; } = 0;
        public int action { get; set; } = 0;

        internal static class Columns
        {
            public const string emp_code = "\"emp-code\"";
            public const string tr_date = "\"tr-date\"";
            public const string fld = "\"fld\"";
            public const string before = "\"before\"";
            public const string after = "\"after\"";
            public const string seq_no = "\"seq-no\"";
            public const string action = "\"action\"";
        }
    }
}
