/*
 * Maps a row of PUB.iglntd to three strings, each defaulting to string.Empty, with their quoted
 * column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglntd", "exd", Description = "General Ledger Notes Table. (General Ledger Notes Description File)")]
    class Iglntd
    {
        /// <summary>
        /// code is a string here, as in Iglndf, so the two compare directly.
        /// </summary>
        public string code { get; set; } = string.Empty;
        public string descr { get; set; } = string.Empty;
        public string type { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string code = @"""code""";
            public const string descr = @"""descr""";
            public const string type = @"""type""";
        }
    }
}
