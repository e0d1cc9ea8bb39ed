/*
 * Maps a PUB.munlmf letter row: a name plus two text columns, l_text_eng and l_text_afr, each with
 * its own quoted column name in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munlmf. (Letter Master File)
    /// </summary>
    [TableMetadata("PUB.munlmf", "inc", Description = "Debtors Letter Masterfile. (Letter Master File)")]
    internal class Munlmf
    {
        /// <summary>
        /// All three columns are strings that start empty rather than null.
        /// </summary>
        public string l_name { get; set; } = string.Empty;

        public string l_text_eng { get; set; } = string.Empty;

        public string l_text_afr { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string l_name = "\"l-name\"";
            public const string l_text_eng = "\"l-text-eng\"";
            public const string l_text_afr = "\"l-text-afr\"";
        }
    }
}
