/*
 * Holds one row of the PUB.munbnk table: two string columns, name and code, both starting empty,
 * with Columns giving their double-quoted names for query text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Debtors Bank Branch File. (Bank Code and Description File)
    /// </summary>
    [TableMetadata("PUB.munbnk", "inc", Description = "Debtors Bank Branch File. (Bank Code and Description File)")]
    internal class Munbnk
    {
        public string name { get; set; } = string.Empty;
        public string code { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string name = "\"name\"";
            public const string code = "\"code\"";
        }
    }
}
