/*
 * Maps one row of table PUB.iglcsf: a string code, a decimal factor and an integer vote, with
 * Columns holding each column's quoted name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglcsf", "exd", Description = "iglcsf")]
    internal class Iglcsf
    {
        #region Properties
        /// <summary>
        /// A string, as code is in Iglcsi.
        /// </summary>
        public string code { get; set; } = string.Empty;
        public decimal factor { get; set; }
        public int vote { get; set; }
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string factor = "\"factor\"";
            public const string vote = "\"vote\"";
        }
        #endregion
    }
}
