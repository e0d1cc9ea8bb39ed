/*
 * Maps one row of PUB.munrhf, a meter reading history record, to properties. It holds the meter's
 * id and number, read date, reading and consumption, the charge parts basic, extra, amt and
 * vat_amt, an averaged flag and a record type. It also holds links to account, erf, unit and
 * service, plus text such as login_code, trans_desc and handheld. The nested Columns class gives
 * the double-quoted name for each of the twenty-eight properties.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munrhf. Meter Reading History
    /// </summary>
    [TableMetadata("PUB.munrhf", "inc", Description = "Debtors Meter History File. (Meter Reading History)")]
    public class Munrhf
    {
        /// <summary>
        /// meter_id is an int while meter_no is text, so they are separate identifiers and neither
        /// is derived from the other here.
        /// </summary>
        public int meter_id { get; set; }

        public DateTime read_date { get; set; } = DateTime.MinValue;

        public int seq_no { get; set; }

        public string meter_no { get; set; } = string.Empty;

        public decimal acc { get; set; }

        public decimal erf_no { get; set; }

        public decimal reading { get; set; }

        /// <summary>
        /// consum, basic, extra, amt and vat_amt are separate stored decimals, and this class does
        /// not compute any of them from reading or from each other.
        /// </summary>
        public decimal consum { get; set; }

        public decimal basic { get; set; }

        public decimal extra { get; set; }

        public decimal amt { get; set; }

        public decimal vat_amt { get; set; }

        public bool averaged { get; set; }

        public int record_type { get; set; }

        public string descrip { get; set; } = string.Empty;

        public int area { get; set; }

        public decimal quota { get; set; }

        public int company { get; set; }

        public int period { get; set; }

        public decimal link_no { get; set; }

        public DateTime eff_date { get; set; } = DateTime.MinValue;

        public string login_code { get; set; } = string.Empty;

        public string trans_desc { get; set; } = string.Empty;

        public decimal erf_id { get; set; }

        public decimal serv_id { get; set; }

        public decimal unit_id { get; set; }

        public string handheld { get; set; } = string.Empty;

        /// <summary>
        /// eff_datetime and eff_date are separate columns, and both start at DateTime.MinValue, as
        /// read_date does.
        /// </summary>
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// This class is public, like Munrhf itself, so its constants are visible outside this
        /// assembly and renaming one can break callers there.
        /// </summary>
        public static class Columns
        {
            public const string meter_id = "\"meter-id\"";
            public const string read_date = "\"read-date\"";
            public const string seq_no = "\"seq-no\"";
            public const string meter_no = "\"meter-no\"";
            public const string acc = "\"acc\"";
            public const string erf_no = "\"erf-no\"";
            public const string reading = "\"reading\"";
            public const string consum = "\"consum\"";
            public const string basic = "\"basic\"";
            public const string extra = "\"extra\"";
            public const string amt = "\"amt\"";
            public const string vat_amt = "\"vat-amt\"";
            public const string averaged = "\"averaged\"";
            public const string record_type = "\"record-type\"";
            public const string descrip = "\"descrip\"";
            public const string area = "\"area\"";
            public const string quota = "\"quota\"";
            public const string company = "\"company\"";
            public const string period = "\"period\"";
            public const string link_no = "\"link-no\"";
            public const string eff_date = "\"eff-date\"";
            public const string login_code = "\"login-code\"";
            public const string trans_desc = "\"trans-desc\"";
            public const string erf_id = "\"erf-id\"";
            public const string serv_id = "\"serv-id\"";
            public const string unit_id = "\"unit-id\"";
            public const string handheld = "\"handheld\"";
            public const string eff_datetime = "\"eff-datetime\"";
        }
    }
}
