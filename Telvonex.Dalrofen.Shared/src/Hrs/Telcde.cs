/*
 * Models the PUB.telcde table with an int dial_code and a string description. The Columns
 * constants give the same two names in quoted, hyphenated form.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.telcde", "hrs",
     Description = "telcde. (Dialing codes for telecommunications)")]
    internal class Telcde
    {
        internal static class Columns
        {
            public const string dial_code = "\"dial-code\"";
            public const string description = "\"description\"";
        }
        public int dial_code { get; set; }
        public string description { get; set; } = string.Empty;
    }
}
