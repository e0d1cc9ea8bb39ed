/*
 * Holds one row of the PUB.vcrdf table, 18 fields of counts, charges, tariffs and text, with the
 * quoted name of each column in the nested Columns class.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.vcrdf", "exd", Description = "Costing Transaction File")]
    internal class Vcrdf
    {
        public int code { get; set; }
        public int tran_type { get; set; }
        public int waybill_no { get; set; }
        /// <summary>
        /// trans_date starts at DateTime.MinValue when unset.
        /// </summary>
        public DateTime trans_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// The day counts and odom_read are ints, while the km counts are decimals, so no_kms and
        /// free_kms can hold fractions and no_days cannot.
        /// </summary>
        public int odom_read { get; set; }
        public decimal no_kms { get; set; }
        public int no_days { get; set; }
        public int free_days { get; set; }
        public decimal free_kms { get; set; }
        /// <summary>
        /// day_charge and km_charge sit beside day_tar and kms_tar, and nothing in this class
        /// computes one pair from the other.
        /// </summary>
        public decimal day_charge { get; set; }
        public decimal km_charge { get; set; }
        public string comments { get; set; } = string.Empty;
        public int inv_no { get; set; }
        public decimal day_tar { get; set; }
        public decimal kms_tar { get; set; }
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; }
        public decimal curr_amount { get; set; }

        /// <summary>
        /// Names turn underscores into hyphens, so no_kms is "no-kms", and only the three currency
        /// names keep underscores.
        /// </summary>
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string tran_type = "\"tran-type\"";
            public const string waybill_no = "\"waybill-no\"";
            public const string trans_date = "\"trans-date\"";
            public const string odom_read = "\"odom-read\"";
            public const string no_kms = "\"no-kms\"";
            public const string no_days = "\"no-days\"";
            public const string free_days = "\"free-days\"";
            public const string free_kms = "\"free-kms\"";
            public const string day_charge = "\"day-charge\"";
            public const string km_charge = "\"km-charge\"";
            public const string comments = "\"comments\"";
            public const string inv_no = "\"inv-no\"";
            public const string day_tar = "\"day-tar\"";
            public const string kms_tar = "\"kms-tar\"";
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
