/*
 * Holds one row of PUB.payppi: a text code and a description, both defaulting to string.Empty. The
 * @ on code is the C# verbatim-identifier prefix, and the property is still named code.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.payppi", "hrs", Description = "P Port country. (Country of issue of passport)")]
    internal class Payppi
    {
        public string @code { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string description = "\"description\"";
        }
    }
}
