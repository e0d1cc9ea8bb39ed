/*
 * Maps one row of table PUB.iglcsi: a string code and its descrip text, both starting empty, with
 * Columns holding the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglcsi", "exd", Description = "iglcsi")]
    internal class Iglcsi
    {
        #region Properties
        public string code { get; set; } = string.Empty;
        public string descrip { get; set; } = string.Empty;
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string descrip = "\"descrip\"";
        }
        #endregion
    }
}
