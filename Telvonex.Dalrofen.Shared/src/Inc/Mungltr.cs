/*
 * Holds one row of PUB.mungltr, which its attribute describes as consumers general ledger
 * transactions. Its first six properties match PUB.munglbr in name and type, and further columns
 * follow for description, reference, link, account, scheme, payroll number, hold flag, ledger
 * coding strings and currency. Strings start empty, numbers start at zero, hold starts false and
 * tr_date starts at DateTime.MinValue. The nested Columns class gives the quoted database names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.mungltr", "inc", Description = "Debtors General Ledger File. (Consumers General Ledger Transactions)")]
    internal class Mungltr
    {

        public string prog_name { get; set; } = string.Empty;
        public string d_or_c { get; set; } = string.Empty;
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public string account { get; set; } = string.Empty;
        public decimal amount { get; set; } = 0m;
        public int company { get; set; } = 0;
        public string descr { get; set; } = string.Empty;
        public string @ref { get; set; } = string.Empty;
        /// <summary>
        /// link_no is decimal, the same type as the link_no column of PUB.mundhf.
        /// </summary>
        public decimal link_no { get; set; } = 0m;
        public decimal acc { get; set; } = 0m;
        public int scheme { get; set; } = 0;
        public int pay_no { get; set; } = 0;
        public int acc_pd { get; set; } = 0;
        /// <summary>
        /// hold defaults to false, so a new record starts out not held unless it is set.
        /// </summary>
        public bool hold { get; set; } = false;
        public string signon { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string nproject { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; } = 0m;
        public decimal curr_amount { get; set; } = 0m;

        internal static class Columns
        {
            /// <summary>
            /// These constants begin with amount and then link_no, an order unlike the properties,
            /// so look them up by name.
            /// </summary>
            public const string amount = "\"amount\"";
            public const string prog_name = "\"prog-name\"";
            public const string d_or_c = "\"d-or-c\"";
            public const string tr_date = "\"tr-date\"";
            public const string account = "\"account\"";
            public const string company = "\"company\"";
            public const string link_no = "\"link-no\"";
            public const string descr = "\"descr\"";
            public const string @ref = "\"ref\"";
            public const string acc = "\"acc\"";
            public const string scheme = "\"scheme\"";
            public const string pay_no = "\"pay-no\"";
            public const string acc_pd = "\"acc-pd\"";
            public const string hold = "\"hold\"";
            public const string signon = "\"signon\"";
            public const string region = "\"region\"";
            public const string nproject = "\"nproject\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string nitem = "\"nitem\"";
            public const string nfunction = "\"nfunction\"";
            public const string function = "\"function\"";
            /// <summary>
            /// The currency column names keep underscores, while the rest use hyphens, so use these
            /// constants instead of deriving names.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
