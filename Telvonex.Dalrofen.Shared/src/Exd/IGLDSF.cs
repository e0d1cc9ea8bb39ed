/*
 * Maps one row of table PUB.igldsf: an integer sanction_no and its s_desc text, with Columns
 * holding the quoted names sanction-no and s-desc.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.igldsf", "exd", Description = "General Ledger Detail Data Sanction File")]
    internal class Igldsf
    {
        #region Properties
        public int sanction_no { get; set; }
        public string s_desc { get; set; } = string.Empty;
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string sanction_no = "\"sanction-no\"";
            public const string s_desc = "\"s-desc\"";
        }
        #endregion
    }
}
