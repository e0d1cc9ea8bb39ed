/*
 * Holds one row of PUB.munfcf, which its attribute describes as a formula calculation file, keyed
 * here by a decimal acc. It has one settable property for each column, and the Columns class holds
 * the quoted, hyphenated names. Most factors, limits and percentages are decimal, while fix_cons
 * and ret_factor are ints. Every field starts at zero.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munfcf", "inc", Description = "Formula Calculation File")]
    internal class Munfcf
    {

        public decimal acc { get; set; } = 0m;
        public decimal fix_charge { get; set; } = 0m;
        public int fix_cons { get; set; } = 0;
        /// <summary>
        /// ret_factor is an int while the other factors are decimal, so assigning a fractional
        /// value to it needs an explicit conversion that drops the fraction.
        /// </summary>
        public int ret_factor { get; set; } = 0;
        public decimal sur_pcnt { get; set; } = 0m;
        public decimal conv_factor { get; set; } = 0m;
        public decimal ph_factor { get; set; } = 0m;
        public decimal pv4_factor { get; set; } = 0m;
        /// <summary>
        /// The class does not check that ph_min is at most ph_max, or that pv4_min is at most
        /// pv4_max. The values are stored exactly as set.
        /// </summary>
        public decimal ph_min { get; set; } = 0m;
        public decimal ph_max { get; set; } = 0m;
        public decimal pv4_min { get; set; } = 0m;
        public decimal pv4_max { get; set; } = 0m;
        public decimal last_ph { get; set; } = 0m;
        public decimal last_pv4 { get; set; } = 0m;
        /// <summary>
        /// Two numbered sets of acct_no, bmf_type and dt are declared out of numeric order, with
        /// acct_no2 coming before acct_no1. Match them by their suffix, not by position.
        /// </summary>
        public decimal acct_no2 { get; set; } = 0m;
        public int dt1 { get; set; } = 0;
        /// <summary>
        /// vat_pcnt and sur_pcnt are decimal and start at zero. The class does no scaling or range
        /// check on them.
        /// </summary>
        public decimal vat_pcnt { get; set; } = 0m;
        public decimal acct_no1 { get; set; } = 0m;
        public int bmf_type1 { get; set; } = 0;
        public int bmf_type2 { get; set; } = 0;
        public int dt2 { get; set; } = 0;

        internal static class Columns
        {
            public const string acc = "\"acc\"";
            public const string fix_charge = "\"fix-charge\"";
            public const string fix_cons = "\"fix-cons\"";
            public const string ret_factor = "\"ret-factor\"";
            public const string sur_pcnt = "\"sur-pcnt\"";
            public const string conv_factor = "\"conv-factor\"";
            public const string ph_factor = "\"ph-factor\"";
            public const string pv4_factor = "\"pv4-factor\"";
            public const string ph_min = "\"ph-min\"";
            public const string ph_max = "\"ph-max\"";
            public const string pv4_min = "\"pv4-min\"";
            public const string pv4_max = "\"pv4-max\"";
            public const string last_ph = "\"last-ph\"";
            public const string last_pv4 = "\"last-pv4\"";
            public const string acct_no2 = "\"acct-no2\"";
            public const string dt1 = "\"dt1\"";
            public const string vat_pcnt = "\"vat-pcnt\"";
            public const string acct_no1 = "\"acct-no1\"";
            public const string bmf_type1 = "\"bmf-type1\"";
            public const string bmf_type2 = "\"bmf-type2\"";
            public const string dt2 = "\"dt2\"";
        }
    }
}
