/*
 * Holds one row of the PUB.vcledg table: amount, budget and balance figures for a type, code,
 * period and exp_type, with text fields such as fund and region and a currency triple. The nested
 * Columns class holds the quoted name of each of its 21 columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.vcledg", "exd", Description = "Costing History File. (Costing Ledger)")]
    internal class Vcledg
    {
        public int type { get; set; }
        public int code { get; set; }
        /// <summary>
        /// period is a plain int, and no range check is applied to it here.
        /// </summary>
        public int period { get; set; }
        public int exp_type { get; set; }
        public decimal amt { get; set; }
        /// <summary>
        /// budget here is a single decimal, unlike the semicolon-separated budget text that Vcbudtr
        /// parses.
        /// </summary>
        public decimal budget { get; set; }
        /// <summary>
        /// units is an int here but a decimal in Vcdcf, so a value moved from there to here needs
        /// an explicit conversion.
        /// </summary>
        public int units { get; set; }
        /// <summary>
        /// amt1, amt2 and commit_bal are separate decimals, and nothing in this class keeps them in
        /// step with amt.
        /// </summary>
        public decimal amt1 { get; set; }
        public decimal amt2 { get; set; }
        public decimal commit_bal { get; set; }
        public int company { get; set; }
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
            public const string type = "\"type\"";
            public const string code = "\"code\"";
            public const string period = "\"period\"";
            public const string exp_type = "\"exp-type\"";
            public const string amt = "\"amt\"";
            public const string budget = "\"budget\"";
            public const string units = "\"units\"";
            public const string amt1 = "\"amt1\"";
            public const string amt2 = "\"amt2\"";
            public const string commit_bal = "\"commit-bal\"";
            public const string company = "\"company\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            /// <summary>
            /// These three column names keep underscores inside the quotes.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
