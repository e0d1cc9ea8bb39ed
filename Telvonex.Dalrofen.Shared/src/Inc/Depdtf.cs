/*
 * Maps one row of PUB.depdtf, keyed by dtf_type, dtf_receipt and dtf_seq, which holds a dated,
 * typed transaction amount along with currency fields. The Columns class gives the quoted column
 * names.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.depdtf", "inc", Description = "Builders Transaction File")]
    internal class Depdtf
    {
        public int dtf_type { get; set; } // int, primary key
        /// <summary>
        /// Unlike dmf_date in Depdmf, dtf_date is not part of this key; dtf_seq takes its place.
        /// </summary>
        public DateTime dtf_date { get; set; } = DateTime.MinValue; // date
        public int dtf_receipt { get; set; } // int, primary key
        public int dtf_tran_typ { get; set; } // int
        public DateTime dtf_tran_date { get; set; } = DateTime.MinValue; // date
        public decimal dtf_tran_amt { get; set; } // decimal
        public int dtf_tran_ref { get; set; } // int
        public int dtf_seq { get; set; } // int, primary key
        public int company { get; set; } // int
        /// <summary>
        /// curr_code, xchg_rate and curr_amount are stored as given. curr_amount is not computed
        /// here from dtf_tran_amt and xchg_rate.
        /// </summary>
        public string curr_code { get; set; } = string.Empty; // varchar size: 3
        public decimal xchg_rate { get; set; } // decimal
        public decimal curr_amount { get; set; } // decimal

        public Depdtf()
        { }

        internal static class Columns
        {
            public const string dtf_type = "\"dtf-type\"";
            public const string dtf_date = "\"dtf-date\"";
            public const string dtf_receipt = "\"dtf-receipt\"";
            public const string dtf_tran_typ = "\"dtf-tran-typ\"";
            public const string dtf_tran_date = "\"dtf-tran-date\"";
            public const string dtf_tran_amt = "\"dtf-tran-amt\"";
            public const string dtf_tran_ref = "\"dtf-tran-ref\"";
            public const string dtf_seq = "\"dtf-seq\"";
            public const string company = "\"company\"";
            /// <summary>
            /// These three literals use underscores inside the quotes instead of hyphens, so they
            /// are not simply the property names with hyphens swapped in.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
