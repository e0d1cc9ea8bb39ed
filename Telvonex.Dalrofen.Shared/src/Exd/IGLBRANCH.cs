/*
 * Maps one row of table PUB.iglbranch: an integer branch, two descriptions, a default division, an
 * area and a decimal Linkno, with Columns holding each column's quoted name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglbranch", "exd", Description = "General Ledger Branch Masterfile. (Branch Master File)")]
    internal class Iglbranch
    {
        #region Properties
        public int branch { get; set; }
        public string description { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
        public string def_division { get; set; } = string.Empty;
        /// <summary>
        /// A string here, while Iglarea.area is an int, so matching this value against Iglarea.area
        /// needs a conversion.
        /// </summary>
        public string area { get; set; } = string.Empty;
        public decimal Linkno { get; set; }
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string branch = "\"branch\"";
            public const string description = "\"description\"";
            public const string desc_afr = "\"desc-afr\"";
            public const string def_division = "\"def-division\"";
            public const string area = "\"area\"";
            /// <summary>
            /// Kept in its mixed case inside the quotes, the same as the property name.
            /// </summary>
            public const string Linkno = "\"Linkno\"";
        }
        #endregion
    }
}
