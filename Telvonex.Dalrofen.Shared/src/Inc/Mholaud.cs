/*
 * Carries one audit row from PUB.mholaud: the scheme, account and pay_no keys, the audit date and
 * time, the balance and transaction amounts, and the old and new repayment amounts. The class has
 * no logic. The Columns constants give the quoted database name for each property.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Master File Trans. Audit. [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.mholaud", "inc", Description = "Master File Trans. Audit.")]
    internal class Mholaud
    {
        /// <summary>
        /// Hyphens in the quoted names stand where the properties use underscores, as in bf-bal for
        /// bf_bal.
        /// </summary>
        internal static class Columns
        {
            public const string scheme = "\"scheme\"";
            public const string acc = "\"acc\"";
            public const string pay_no = "\"pay-no\"";
            public const string aud_date = "\"aud-date\"";
            public const string aud_time = "\"aud-time\"";
            public const string bf_bal = "\"bf-bal\"";
            public const string tr_amt = "\"tr-amt\"";
            public const string old_repay_amt = "\"old-repay-amt\"";
            public const string new_repay_amt = "\"new-repay-amt\"";
            public const string g_code = "\"g-code\"";
            public const string int_amt = "\"int-amt\"";
        }
        public int    scheme { get; set; }
        public decimal acc { get; set; }
        public int    pay_no { get; set; }
        public DateTime aud_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// Held as text, separate from aud_date. Combining the two into one timestamp is left to
        /// the code that reads them.
        /// </summary>
        public string aud_time { get; set; } = String.Empty;
        public decimal bf_bal { get; set; }
        public decimal tr_amt { get; set; }
        public decimal old_repay_amt { get; set; }
        public decimal new_repay_amt { get; set; }
        public string g_code { get; set; } = String.Empty;
        public decimal int_amt { get; set; }
    }
}
