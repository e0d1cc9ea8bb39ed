/*
 * Holds one row of the PUB.vcrmf table, ten fields with the quoted name of each column in the
 * nested Columns class.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.vcrmf", "exd", Description = "Rental Contracts")]
    internal class Vcrmf
    {
        public int waybill_no { get; set; }
        public int debtor_no { get; set; }
        public int code { get; set; }
        public int start_odom { get; set; }
        /// <summary>
        /// contract_date starts at DateTime.MinValue, so an unset date reads as that value rather
        /// than as null.
        /// </summary>
        public DateTime contract_date { get; set; } = DateTime.MinValue;
        public string vote { get; set; } = string.Empty;
        public string comments { get; set; } = string.Empty;
        /// <summary>
        /// closed starts false on a new instance, so an unset flag reads the same as a stored
        /// false.
        /// </summary>
        public bool closed { get; set; }
        /// <summary>
        /// deposit is the only decimal here, and every other number is an int.
        /// </summary>
        public decimal deposit { get; set; }
        public int cons_code { get; set; }

        internal static class Columns
        {
            public const string waybill_no = "\"waybill-no\"";
            public const string debtor_no = "\"debtor-no\"";
            public const string code = "\"code\"";
            public const string start_odom = "\"start-odom\"";
            public const string contract_date = "\"contract-date\"";
            public const string vote = "\"vote\"";
            public const string comments = "\"comments\"";
            public const string closed = "\"closed\"";
            public const string deposit = "\"deposit\"";
            public const string cons_code = "\"cons-code\"";
        }

    }
}
