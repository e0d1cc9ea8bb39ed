/*
 * Holds one row of the PUB.muncaf table with action and description strings that start empty, and
 * Columns gives the double-quoted names of both columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Correspondence Action File
    /// </summary>
    [TableMetadata("PUB.muncaf", "inc", Description = "Correspondence Action File")]
    internal class Muncaf
    {
        public string action { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string action = "\"action\"";
            public const string description = "\"description\"";
        }
    }
}
