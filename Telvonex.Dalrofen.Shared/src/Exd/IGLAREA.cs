/*
 * Maps one row of table PUB.iglarea: an integer area key and two text descriptions that start
 * empty, with Columns giving each column's quoted name, such as desc-afr for desc_afr.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglarea", "exd", Description = "General Ledger Area Masterfile. (Area Master File)")]
    internal class Iglarea
    {
        #region Properties
        /// <summary>
        /// Held as int, whereas Iglbranch.area is a string, so comparing the two needs a
        /// conversion.
        /// </summary>
        public int area { get; set; }
        public string description { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string area = "\"area\"";
            public const string description = "\"description\"";
            public const string desc_afr = "\"desc-afr\"";
        }
        #endregion
    }
}
