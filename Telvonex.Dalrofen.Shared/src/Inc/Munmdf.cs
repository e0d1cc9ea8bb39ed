/*
 * Maps one row of PUB.munmdf, a note data record, to properties: an account number, amount,
 * description, effective date, type, company and sequence number. The quoted database names are in
 * Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munmdf. Norvaro Note Data File - For Agreements With Co
    /// </summary>
    [TableMetadata("PUB.munmdf", "inc", Description = "Norvaro Note Data File - For Agreements With Co")]
    internal class Munmdf
    {
        public decimal acc { get; set; }

        public decimal amt { get; set; }

        public string descr { get; set; } = string.Empty;

        /// <summary>
        /// Starts at DateTime.MinValue, so a date that was never loaded reads as MinValue, not
        /// null.
        /// </summary>
        public DateTime eff_date { get; set; } = DateTime.MinValue;

        public int type { get; set; }

        public int company { get; set; }

        public int seq_no { get; set; }

        /// <summary>
        /// Lists the same seven names as the properties, in a different order, with hyphens where
        /// the properties use underscores.
        /// </summary>
        internal static class Columns
        {
            public const string acc = "\"acc\"";
            public const string amt = "\"amt\"";
            public const string type = "\"type\"";
            public const string company = "\"company\"";
            public const string descr = "\"descr\"";
            public const string eff_date = "\"eff-date\"";
            public const string seq_no = "\"seq-no\"";
        }
    }
}
