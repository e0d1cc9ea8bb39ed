/*
 * Maps a PUB.munmes statement message row: a description and two text columns named ENGLISH and
 * AFRIKAANS.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munmes. Message File For Use With Statements.
    /// </summary>
    [TableMetadata("PUB.munmes", "inc", Description = "Message File For Use With Statements.")]
    internal class Munmes
    {
        public string description { get; set; } = string.Empty;

        public string ENGLISH { get; set; } = string.Empty;

        public string AFRIKAANS { get; set; } = string.Empty;

        /// <summary>
        /// The upper-case names are kept in the quoted column names too, because quoting makes
        /// identifiers case-sensitive in SQL.
        /// </summary>
        internal static class Columns
        {
            public const string description = "\"description\"";
            public const string ENGLISH = "\"ENGLISH\"";
            public const string AFRIKAANS = "\"AFRIKAANS\"";
        }
    }
}
