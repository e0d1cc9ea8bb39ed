/*
 * Maps one row of table PUB.igldwf: an integer dw_no and its d_desc text, which starts empty, with
 * Columns holding the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.igldwf", "exd", Description = "General Ledger Department Warrent Description File")]
    internal class Igldwf
    {
        #region Properties
        public int dw_no { get; set; }
        public string d_desc { get; set; } = string.Empty;
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string dw_no = "\"dw-no\"";
            public const string d_desc = "\"d-desc\"";
        }
        #endregion
    }
}
