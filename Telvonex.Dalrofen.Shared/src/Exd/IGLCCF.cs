/*
 * Maps one row of table PUB.iglccf: a decimal acct_no, descrip and ref text, and a company, with
 * Columns holding the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglccf", "exd", Description = "General Ledger Cost Centre Maintenance")]
    internal class Iglccf
    {
        #region Properties
        public decimal acct_no { get; set; }
        public string descrip { get; set; } = string.Empty;
        public string @ref { get; set; } = string.Empty;
        public int company { get; set; }
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string descrip = "\"descrip\"";
            public const string @ref = "\"ref\"";
            public const string acct_no = "\"acct-no\"";
            public const string company = "\"company\"";
        }
        #endregion
    }
}
