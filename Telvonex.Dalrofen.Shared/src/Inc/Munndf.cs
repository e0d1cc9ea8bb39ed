/*
 * Maps one row of PUB.munndf, a note record for loans, to properties: company, account, scheme,
 * payment number, amount, due day, two dates and text codes. The quoted names are in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munndf", "inc", Description = "Debtors Note Masterfile. (Data File For Loans With Company)")]
    internal class Munndf
    {
        public int company { get; set; }

        public decimal acc { get; set; }

        public int scheme { get; set; }

        public int pay_no { get; set; }

        public decimal amt { get; set; }

        public int seq_no { get; set; }

        /// <summary>
        /// due_day is a plain int, and nothing here checks its range.
        /// </summary>
        public int due_day { get; set; }

        public DateTime eff_date { get; set; } = DateTime.MinValue;

        public string code { get; set; } = string.Empty;

        public string descr { get; set; } = string.Empty;

        /// <summary>
        /// signon is a plain text column, empty until it is set.
        /// </summary>
        public string signon { get; set; } = string.Empty;

        /// <summary>
        /// eff_datetime is a separate column from eff_date. Both start at DateTime.MinValue, which
        /// is the value an unloaded date shows.
        /// </summary>
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;

        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string acc = "\"acc\"";
            public const string scheme = "\"scheme\"";
            public const string pay_no = "\"pay-no\"";
            public const string eff_date = "\"eff-date\"";
            public const string code = "\"code\"";
            public const string descr = "\"descr\"";
            public const string amt = "\"amt\"";
            public const string seq_no = "\"seq-no\"";
            public const string due_day = "\"due-day\"";
            public const string signon = "\"signon\"";
            public const string eff_datetime = "\"eff-datetime\"";
        }
    }
}
