/*
 * Models the PUB.POSAOldNew table. The attribute gives the table name, Columns gives its column
 * names, and three string properties hold a row's values, each starting empty.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.POSAOldNew", "hrs",
     Description = "POSa conversion codes")]
    internal class Posaoldnew
    {
        internal static class Columns
        {
            public const string type = "\"type\"";
            public const string old_code = "\"old-code\"";
            public const string new_code = "\"new-code\"";
        }
        public string type { get; set; } = string.Empty;
        public string old_code { get; set; } = string.Empty;
        public string new_code { get; set; } = string.Empty;
    }
}
