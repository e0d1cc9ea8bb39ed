/*
 * Maps one row of PUB.depdcf: decimal current-year amounts and dmf_bf_bal, tagged by dmf_type and
 * company. Unlike the other tables here, no field carries a primary-key note. The Columns
 * constants give the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.depdcf", "inc", Description = "Deposit Control File")]
    internal class Depdcf
    {
        /// <summary>
        /// The three current-year figures and dmf_bf_bal are stored independently, and no total is
        /// computed from them here.
        /// </summary>
        public decimal dmf_cur_yr_jnl { get; set; } // decimal
        public decimal dmf_cur_yr_dep { get; set; } // decimal
        public decimal dmf_cur_yr_ref { get; set; } // decimal
        public int dmf_type { get; set; } // int
        public decimal dmf_bf_bal { get; set; } // decimal
        public int company { get; set; } // int

        public Depdcf() { }

        internal static class Columns
        {
            public const string dmf_cur_yr_jnl = "\"dmf-cur-yr-jnl\"";
            public const string dmf_cur_yr_dep = "\"dmf-cur-yr-dep\"";
            public const string dmf_cur_yr_ref = "\"dmf-cur-yr-ref\"";
            public const string dmf_type = "\"dmf-type\"";
            public const string dmf_bf_bal = "\"dmf-bf-bal\"";
            public const string company = "\"company\"";
        }
    }
}
