/*
 * Holds one row of PUB.munemf, which its attribute describes as the debtors employer masterfile,
 * together with quoted column-name constants. Strings start empty and numbers start at zero.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munemf", "inc", Description = "Debtors Employer Masterfile. (Employer Static Details File)")]
    internal class Munemf
    {

        /// <summary>
        /// emp_no is an int, the same type as the employer column of PUB.munedf.
        /// </summary>
        public int emp_no { get; set; } = 0;
        public string name { get; set; } = string.Empty;
        public string addr { get; set; } = string.Empty;
        public string postcode { get; set; } = string.Empty;
        public decimal grp_amt { get; set; } = 0m;
        public decimal employer_acc { get; set; } = 0m;

        internal static class Columns
        {
            public const string emp_no = "\"emp-no\"";
            public const string name = "\"name\"";
            public const string addr = "\"addr\"";
            public const string postcode = "\"postcode\"";
            public const string grp_amt = "\"grp-amt\"";
            public const string employer_acc = "\"employer-acc\"";
        }
    }
}
