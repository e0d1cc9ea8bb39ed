/*
 * Maps one row of table PUB.iglasf: an integer activity_no and its a_desc text, which starts
 * empty, with Columns holding the quoted, hyphenated column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglasf", "exd", Description = "General Ledger Activity Description File")]
    internal class Iglasf
    {
        #region Properties
        public int activity_no { get; set; }
        public string a_desc { get; set; } = string.Empty;
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string activity_no = "\"activity-no\"";
            public const string a_desc = "\"a-desc\"";
        }
        #endregion
    }
}
