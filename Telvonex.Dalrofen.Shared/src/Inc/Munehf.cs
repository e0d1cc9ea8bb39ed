/*
 * Holds one row of PUB.munehf, which its attribute describes as a history of estimated, averaged
 * meter readings for each debit raising. It has one settable property for each column, and the
 * Columns class holds the quoted, hyphenated names. Reading, consumption and amounts are decimal,
 * while type, period and tarif are ints.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munehf", "inc", Description = "Estimate Reading History File. ( Stores estimate averaged meter readings per debit raising)")]
    internal class Munehf
    {

        public int company { get; set; } = 0;
        public decimal acc { get; set; } = 0m;
        public string meter_no { get; set; } = string.Empty;
        public string ew { get; set; } = string.Empty;
        /// <summary>
        /// type is an int here, whereas PUB.munepp stores a column of the same name as a string.
        /// </summary>
        public int type { get; set; } = 0;
        /// <summary>
        /// tr_date and eff_date both default to DateTime.MinValue and are independent columns.
        /// </summary>
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public int period { get; set; } = 0;
        public int tarif { get; set; } = 0;
        public decimal read { get; set; } = 0m;
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public decimal consum { get; set; } = 0m;
        public decimal amt { get; set; } = 0m;
        public decimal vat_amt { get; set; } = 0m;

        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string acc = "\"acc\"";
            public const string meter_no = "\"meter-no\"";
            public const string ew = "\"ew\"";
            public const string type = "\"type\"";
            public const string tr_date = "\"tr-date\"";
            public const string period = "\"period\"";
            public const string tarif = "\"tarif\"";
            public const string read = "\"read\"";
            public const string eff_date = "\"eff-date\"";
            public const string consum = "\"consum\"";
            public const string amt = "\"amt\"";
            public const string vat_amt = "\"vat-amt\"";
        }
    }
}
