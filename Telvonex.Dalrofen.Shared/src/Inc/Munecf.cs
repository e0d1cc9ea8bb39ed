/*
 * Holds one row of PUB.munecf, which its attribute describes as extension charges. It has a
 * settable property for each column, and the nested Columns class holds the quoted, hyphenated
 * names. Every numeric field starts at zero.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munecf", "inc", Description = "Escom Extension Charges")]
    internal class Munecf
    {

        public decimal acc { get; set; } = 0m;
        public DateTime exp_date { get; set; } = DateTime.MinValue;
        public decimal ext_amt { get; set; } = 0m;
        public decimal kva_cons { get; set; } = 0m;
        public decimal tot_amt { get; set; } = 0m;
        /// <summary>
        /// max_demand and kwh_cons are ints, while kva_cons and the amounts are decimal, so any
        /// fraction is lost when values are assigned into the int fields.
        /// </summary>
        public int max_demand { get; set; } = 0;
        public int kwh_cons { get; set; } = 0;
        public decimal basic { get; set; } = 0m;
        public int rf_tar { get; set; } = 0;
        public int company { get; set; } = 0;

        internal static class Columns
        {
            public const string acc = "\"acc\"";
            /// <summary>
            /// These constants list ext_amt before exp_date, the reverse of the property order, so
            /// columns must not be paired with properties by position.
            /// </summary>
            public const string ext_amt = "\"ext-amt\"";
            public const string exp_date = "\"exp-date\"";
            public const string kva_cons = "\"kva-cons\"";
            public const string tot_amt = "\"tot-amt\"";
            public const string max_demand = "\"max-demand\"";
            public const string kwh_cons = "\"kwh-cons\"";
            public const string basic = "\"basic\"";
            public const string rf_tar = "\"rf-tar\"";
            public const string company = "\"company\"";
        }
    }
}
