/*
 * Holds one row of the PUB.vcdcf table: batch_no and seq_no alongside a date, units, text fields
 * such as fund and region, and a currency triple. The nested Columns class holds the quoted SQL
 * name of each of its 22 columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.vcdcf", "exd", Description = "Costing Batch Transactions. (Costing Income Transaction Capture File)")]
    internal class Vcdcf
    {
        public int batch_no { get; set; }
        public int seq_no { get; set; }
        /// <summary>
        /// tr_date starts at DateTime.MinValue rather than null, so an unset date has to be checked
        /// against that value.
        /// </summary>
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// The @ prefix lets the C# keyword ref serve as a property name, and the column itself is
        /// plain "ref".
        /// </summary>
        public string @ref { get; set; } = string.Empty;
        public int code { get; set; }
        /// <summary>
        /// units and units_from are decimals, so fractional values such as 2.5 are kept.
        /// </summary>
        public decimal units { get; set; }
        /// <summary>
        /// tarif is a bool and tarif_type a separate int, and nothing in this class ties the two
        /// together.
        /// </summary>
        public bool tarif { get; set; }
        public string alloc { get; set; } = string.Empty;
        public int company { get; set; }
        public int tarif_type { get; set; }
        public decimal units_from { get; set; }
        public decimal gl_acct { get; set; }
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; }
        public decimal curr_amount { get; set; }

        internal static class Columns
        {
            public const string batch_no = "\"batch-no\"";
            public const string seq_no = "\"seq-no\"";
            public const string tr_date = "\"tr-date\"";
            public const string @ref = "\"ref\"";
            public const string code = "\"code\"";
            public const string units = "\"units\"";
            public const string tarif = "\"tarif\"";
            public const string alloc = "\"alloc\"";
            public const string company = "\"company\"";
            public const string tarif_type = "\"tarif-type\"";
            public const string units_from = "\"units-from\"";
            public const string gl_acct = "\"gl-acct\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            /// <summary>
            /// The three currency columns keep underscores inside the quotes, unlike the hyphenated
            /// names above, so curr_code maps to "curr_code", not "curr-code".
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
