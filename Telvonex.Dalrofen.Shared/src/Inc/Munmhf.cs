/*
 * Maps one row of PUB.munmhf, a notes header record, to properties: money values as decimals, four
 * dates, an acc_rej flag, and integer type, period and not_pay fields. The nested Columns class
 * holds each column's double-quoted database name, with hyphens where the properties use
 * underscores.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munmhf. Norvaro - Notes Header File For Consumer Agreem
    /// </summary>
    [TableMetadata("PUB.munmhf", "inc", Description = "Norvaro - Notes Header File For Consumer Agreem")]
    internal class Munmhf
    {
        public int company { get; set; }

        /// <summary>
        /// acc is a decimal, not an integer, matching other account columns in this namespace such
        /// as Munmdf.acc.
        /// </summary>
        public decimal acc { get; set; }

        public bool acc_rej { get; set; }

        public decimal contract_amt { get; set; }

        public string descr { get; set; } = string.Empty;

        /// <summary>
        /// All four dates start at DateTime.MinValue, equal to default(DateTime), so any date that
        /// was not loaded reads as MinValue rather than null.
        /// </summary>
        public DateTime st_date { get; set; } = DateTime.MinValue;

        public DateTime end_date { get; set; } = DateTime.MinValue;

        public DateTime pay_date { get; set; } = DateTime.MinValue;

        public DateTime enter_date { get; set; } = DateTime.MinValue;

        public decimal curr_inst { get; set; }

        public decimal fix_inst { get; set; }

        public int type { get; set; }

        public int period { get; set; }

        public int not_pay { get; set; }

        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string acc = "\"acc\"";
            public const string acc_rej = "\"acc-rej\"";
            public const string contract_amt = "\"contract-amt\"";
            public const string descr = "\"descr\"";
            public const string st_date = "\"st-date\"";
            public const string end_date = "\"end-date\"";
            public const string pay_date = "\"pay-date\"";
            public const string enter_date = "\"enter-date\"";
            public const string curr_inst = "\"curr-inst\"";
            public const string fix_inst = "\"fix-inst\"";
            public const string type = "\"type\"";
            public const string period = "\"period\"";
            public const string not_pay = "\"not-pay\"";
        }
    }
}
