/*
 * Holds one row of PUB.payntd: three strings named type, code and descr that default to
 * string.Empty, with their quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.payntd", "hrs", Description = "Notes code masterfile")]
    internal class Payntd
    {
        public string type { get; set; } = string.Empty;
        public string code { get; set; } = string.Empty;
        public string descr { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string type = "\"type\"";
            public const string code = "\"code\"";
            public const string descr = "\"descr\"";
        }
    }
}
