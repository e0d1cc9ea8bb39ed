/*
 * Holds one row of PUB.munedf, which its attribute describes as the employer debit file. It has
 * settable properties and quoted column-name constants, and every field starts at zero or
 * DateTime.MinValue.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munedf", "inc", Description = "Employer Debit File")]
    internal class Munedf
    {

        public int employer { get; set; } = 0;
        public int bmf_type { get; set; } = 0;
        public decimal acc { get; set; } = 0m;
        public decimal amt { get; set; } = 0m;
        public int company { get; set; } = 0;
        /// <summary>
        /// eff_date starts at DateTime.MinValue, which is the value to test for when no date has
        /// been set.
        /// </summary>
        public DateTime eff_date { get; set; } = DateTime.MinValue;

        internal static class Columns
        {
            public const string employer = "\"employer\"";
            public const string bmf_type = "\"bmf-type\"";
            public const string acc = "\"acc\"";
            public const string amt = "\"amt\"";
            public const string company = "\"company\"";
            public const string eff_date = "\"eff-date\"";
        }
    }
}
