/*
 * Maps one row of table PUB.igldmp: a decimal acct_no, a description and four decimal budget and
 * total amounts, with Columns holding each column's quoted name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.igldmp", "exd", Description = "Account No. Dec 0")]
    internal class Igldmp
    {
        #region Properties
        public decimal acct_no { get; set; }
        public string description { get; set; } = string.Empty;
        public decimal curr_bud { get; set; }
        public decimal curr_tot { get; set; }
        public decimal last_bud { get; set; }
        /// <summary>
        /// Capitalised as Last_tot to match the column Last-tot, unlike its neighbours; its Columns
        /// constant keeps that case inside the quotes.
        /// </summary>
        public decimal Last_tot { get; set; }
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string acct_no = "\"acct-no\"";
            public const string description = "\"description\"";
            public const string curr_bud = "\"curr-bud\"";
            public const string curr_tot = "\"curr-tot\"";
            public const string last_bud = "\"last-bud\"";
            public const string Last_tot = "\"Last-tot\"";
        }
        #endregion
    }
}
