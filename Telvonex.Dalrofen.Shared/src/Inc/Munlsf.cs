/*
 * Maps one row of PUB.munlsf to properties: amounts as decimals, two dates that default to
 * DateTime.MinValue and an exp_flag boolean. The nested Columns class gives the quoted column
 * names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munlsf", "inc", Description = "munlsf. (Legal Suite file)")]
    internal class Munlsf
    {
        public DateTime tr_date { get; set; } = DateTime.MinValue;

        public decimal acc { get; set; }

        public int bmf_type { get; set; }

        public decimal amt { get; set; }

        public decimal vat_amt { get; set; }

        public decimal int_amt { get; set; }

        public int company { get; set; }

        /// <summary>
        /// Starts at DateTime.MinValue, the same as default(DateTime), so a date that was never
        /// loaded reads as MinValue rather than null.
        /// </summary>
        public DateTime export_date { get; set; } = DateTime.MinValue;

        public bool exp_flag { get; set; }

        public string curr_code { get; set; } = string.Empty;

        public decimal xchg_rate { get; set; }

        public decimal curr_amount { get; set; }

        internal static class Columns
        {
            public const string tr_date = "\"tr-date\"";
            public const string acc = "\"acc\"";
            public const string bmf_type = "\"bmf-type\"";
            public const string amt = "\"amt\"";
            public const string vat_amt = "\"vat-amt\"";
            public const string int_amt = "\"int-amt\"";
            public const string company = "\"company\"";
            public const string export_date = "\"export-date\"";
            public const string exp_flag = "\"exp-flag\"";
            /// <summary>
            /// These three database names use underscores, unlike the hyphenated names above. They
            /// must stay "curr_code", "xchg_rate" and "curr_amount".
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
