/*
 * Models the PUB.teltyp table: string type, descr and gl_suffix plus a bool reimburse, each paired
 * with a quoted column name in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.teltyp", "hrs",
     Description = "Teltyp. (Telephone Claim Type File)")]
    internal class Teltyp
    {
        internal static class Columns
        {
            public const string type = "\"type\"";
            public const string descr = "\"descr\"";
            public const string gl_suffix = "\"gl-suffix\"";
            public const string reimburse = "\"reimburse\"";
        }
        public string type { get; set; } = string.Empty;
        public string descr { get; set; } = string.Empty;
        public string gl_suffix { get; set; } = string.Empty;
        /// <summary>
        /// Teltdf also has a bool reimburse column with the same name.
        /// </summary>
        public bool reimburse { get; set; }
    }
}
