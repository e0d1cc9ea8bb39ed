/*
 * Maps one row of table PUB.iglccb: a decimal acct_no and acc_to, a decimal pcnt, a seq_no and a
 * company, with Columns holding each column's quoted name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglccb", "exd", Description = "Cost Centre breakdowns")]
    internal class Iglccb
    {
        #region Properties
        /// <summary>
        /// acct_no and acc_to are both decimal, the same type as Iglamf.acct_no.
        /// </summary>
        public decimal acct_no { get; set; }
        public decimal acc_to { get; set; }
        public decimal pcnt { get; set; }
        public int seq_no { get; set; }
        public int company { get; set; }
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string acct_no = "\"acct-no\"";
            public const string acc_to = "\"acc-to\"";
            public const string pcnt = "\"pcnt\"";
            public const string seq_no = "\"seq-no\"";
            public const string company = "\"company\"";
        }
        #endregion
    }
}
