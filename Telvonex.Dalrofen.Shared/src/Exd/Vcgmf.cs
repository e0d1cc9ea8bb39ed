/*
 * Holds one row of the PUB.vcgmf table: a veh_group code and descr text with four decimal rate and
 * charge fields, plus their quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.vcgmf", "exd", Description = "Costing Group File")]
    internal class Vcgmf
    {
        public string veh_group { get; set; } = string.Empty;
        public string descr { get; set; } = string.Empty;
        /// <summary>
        /// The four decimals form std and gov pairs, each made of a day rate and a km charge, and
        /// each starts at 0 on a new instance.
        /// </summary>
        public decimal day_rate_std { get; set; }
        public decimal km_charge_std { get; set; }
        public decimal day_rate_gov { get; set; }
        public decimal km_charge_gov { get; set; } 
                                                   
        internal static class Columns
        {
            public const string veh_group = "\"veh-group\"";
            public const string descr = "\"descr\"";
            public const string day_rate_std = "\"day-rate-std\"";
            public const string km_charge_std = "\"km-charge-std\"";
            public const string day_rate_gov = "\"day-rate-gov\"";
            public const string km_charge_gov = "\"km-charge-gov\"";
        }
    }
}
