/*
 * Maps one row of table PUB.iglbcc, holding a company, bc_no and bc_type, a decimal bc_perc and a
 * description, with Columns holding each column's quoted name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglbcc", "exd", Description = "Budget Close Control Record")]
    internal class Iglbcc
    {
        #region Properties
        public int company { get; set; }
        public string bc_type { get; set; } = string.Empty;
        public decimal bc_perc { get; set; }
        /// <summary>
        /// bc_no and company are ints, as in Iglbcm, so values from the two tables compare
        /// directly.
        /// </summary>
        public int bc_no { get; set; }
        public string description { get; set; } = string.Empty;
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string bc_no = "\"bc-no\"";
            public const string bc_type = "\"bc-type\"";
            public const string description = "\"description\"";
            public const string bc_perc = "\"bc-perc\"";
        }
        #endregion
    }
}
