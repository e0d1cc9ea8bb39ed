/*
 * Holds one PUB.faract row: two strings, active and descrip, and a depr_flag bool. The nested
 * Columns class gives each field's quoted, hyphenated SQL column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.faract", "exd", Description = "Far Active. ( Far Active)")]
    internal class Faract
    {
        public string active { get; set; } = string.Empty;
        public string descrip { get; set; } = string.Empty;
        public bool depr_flag { get; set; } = false;
        internal static class Columns
        {
            public const string active = "\"active\"";
            public const string descrip = "\"descrip\"";
            public const string depr_flag = "\"depr-flag\"";
        }
    }
}
