/*
 * Maps one row of table PUB.iglcmf: an integer category and its description, which starts empty,
 * with Columns holding the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglcmf", "exd", Description = "General Ledger Category Masterfile. (Category Master File)")]
    internal class Iglcmf
    {
        #region Properties
        /// <summary>
        /// An int, the same type as Iglamf.category.
        /// </summary>
        public int category { get; set; }
        public string description { get; set; } = string.Empty;
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string category = "\"category\"";
            public const string description = "\"description\"";
        }
        #endregion
    }
}
