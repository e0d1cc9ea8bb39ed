/*
 * Holds one row of PUB.mungms, which its attribute describes as GMS insurance. It has a settable
 * property for each column, and the Columns class holds the quoted names. Dates start at
 * DateTime.MinValue, numbers start at zero and gender starts false.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.mungms", "inc", Description = "GMS Insurance")]
    internal class Mungms
    {

        public int company { get; set; } = 0;
        public int scheme { get; set; } = 0;
        public decimal acc { get; set; } = 0m;
        public int pay_no { get; set; } = 0;
        public DateTime dob { get; set; } = DateTime.MinValue;
        /// <summary>
        /// gender is stored as a bool, so a new instance reads false until it is set, and no third
        /// value can be held.
        /// </summary>
        public bool gender { get; set; } = false;
        public DateTime join_date { get; set; } = DateTime.MinValue;
        public string act_status { get; set; } = string.Empty;
        /// <summary>
        /// ins_rate and admin_fee are decimal and start at zero. The class applies no rule or range
        /// to them.
        /// </summary>
        public decimal ins_rate { get; set; } = 0m;
        public decimal admin_fee { get; set; } = 0m;

        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string scheme = "\"scheme\"";
            public const string acc = "\"acc\"";
            public const string pay_no = "\"pay-no\"";
            public const string dob = "\"dob\"";
            public const string gender = "\"gender\"";
            public const string join_date = "\"join-date\"";
            public const string act_status = "\"act-status\"";
            public const string ins_rate = "\"ins-rate\"";
            public const string admin_fee = "\"admin-fee\"";
        }
    }
}
