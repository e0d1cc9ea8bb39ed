/*
 * Holds one row of the PUB.vctcf table, nine fields with the quoted name of each column in the
 * nested Columns class.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.vctcf", "exd", Description = "Costing Batch Header. (Costing Batch Headers)")]
    internal class Vctcf
    {
        public int batch_no { get; set; }
        /// <summary>
        /// batch_total and actual_tot are separate decimals, and nothing in this class checks that
        /// they agree.
        /// </summary>
        public decimal batch_total { get; set; }
        public DateTime batch_date { get; set; } = DateTime.MinValue;
        public int acc_period { get; set; }
        public int veh_type { get; set; }
        /// <summary>
        /// batch_status is free text, and no set of allowed values is defined here.
        /// </summary>
        public string batch_status { get; set; } = string.Empty;
        public decimal actual_tot { get; set; }
        public int company { get; set; }
        public string signon { get; set; } = string.Empty;

        /// <summary>
        /// Each name swaps underscores for hyphens, so batch_no is "batch-no" and acc_period is
        /// "acc-period".
        /// </summary>
        internal static class Columns
        {
            public const string batch_no = "\"batch-no\"";
            public const string batch_total = "\"batch-total\"";
            public const string batch_date = "\"batch-date\"";
            public const string acc_period = "\"acc-period\"";
            public const string veh_type = "\"veh-type\"";
            public const string batch_status = "\"batch-status\"";
            public const string actual_tot = "\"actual-tot\"";
            public const string company = "\"company\"";
            public const string signon = "\"signon\"";
        }
    }
}
