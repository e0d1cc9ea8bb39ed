/*
 * Holds one row of the PUB.vcgltr table: an amount with its description, reference and date, the
 * account, code, type and company numbers, a link number, text fields such as fund and region, and
 * a currency triple. The nested Columns class holds the quoted SQL name of each of its 20 columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.vcgltr", "exd", Description = "Costing General Ledger Transactions. (Costing G Ledg Transaction File)")]
    internal class Vcgltr
    {
        public decimal amt { get; set; }
        public string descrip { get; set; } = string.Empty;
        public string @ref { get; set; } = string.Empty;
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// account and link_no are decimals, while code, type and company are ints.
        /// </summary>
        public decimal account { get; set; }
        public int code { get; set; }
        public int type { get; set; }
        public int company { get; set; }
        public decimal link_no { get; set; }
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        /// <summary>
        /// mSCOALedger keeps its mixed case in the column constant, and inside double quotes case
        /// is significant, so the constant must match the stored name exactly.
        /// </summary>
        public string mSCOALedger { get; set; } = string.Empty;
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; }
        public decimal curr_amount { get; set; }

        internal static class Columns
        {
            public const string amt = "\"amt\"";
            public const string descrip = "\"descrip\"";
            public const string @ref = "\"ref\"";
            public const string tr_date = "\"tr-date\"";
            public const string account = "\"account\"";
            public const string code = "\"code\"";
            public const string type = "\"type\"";
            public const string company = "\"company\"";
            public const string link_no = "\"link-no\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            public const string mSCOALedger = "\"mSCOALedger\"";
            /// <summary>
            /// The three currency columns keep underscores rather than hyphens inside the quotes.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
