/*
 * Maps one row of PUB.munrdh, a valuation history record, to properties: account, sequence number,
 * type, the site, bldg, nr_site and nr_bldg integers, page number, year, company, a transaction
 * date, comments, and decimal erf, unit and service IDs. The nested Columns class gives each
 * column's double-quoted name.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munrdh. (Valuations History File)
    /// </summary>
    [TableMetadata("PUB.munrdh", "inc", Description = "Debtors Valuation History File. (Valuations History File)")]
    internal class Munrdh
    {
        /// <summary>
        /// tr_date starts at DateTime.MinValue, so an unloaded date reads as MinValue.
        /// </summary>
        public DateTime tr_date { get; set; } = DateTime.MinValue;

        public string comments { get; set; } = string.Empty;

        public decimal acc { get; set; }

        public int seq_no { get; set; }

        public int type { get; set; }

        public int site { get; set; }

        public int bldg { get; set; }

        public int nr_site { get; set; }

        public int nr_bldg { get; set; }

        public int page_no { get; set; }

        /// <summary>
        /// yr is a plain int, with no range check in this class.
        /// </summary>
        public int yr { get; set; }

        public int company { get; set; }

        /// <summary>
        /// erf_id, unit_id and serv_id are decimals, like acc, not ints.
        /// </summary>
        public decimal erf_id { get; set; }

        public decimal unit_id { get; set; }

        public decimal serv_id { get; set; }

        internal static class Columns
        {
            public const string acc = "\"acc\"";
            public const string seq_no = "\"seq-no\"";
            public const string type = "\"type\"";
            public const string site = "\"site\"";
            public const string bldg = "\"bldg\"";
            public const string nr_site = "\"nr-site\"";
            public const string nr_bldg = "\"nr-bldg\"";
            public const string tr_date = "\"tr-date\"";
            public const string comments = "\"comments\"";
            public const string page_no = "\"page-no\"";
            public const string yr = "\"yr\"";
            public const string company = "\"company\"";
            public const string erf_id = "\"erf-id\"";
            public const string unit_id = "\"unit-id\"";
            public const string serv_id = "\"serv-id\"";
        }
    }
}
