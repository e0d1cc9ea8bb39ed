/*
 * Maps a row of PUB.munctf, a type code and its description, onto a class whose Columns constants
 * hold the double-quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.munctf", "inc", Description = "Correspondence Type File")]
internal class Munctf
{
        public string type { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string type = "\"type\"";
            public const string description = "\"description\"";
        }
}
