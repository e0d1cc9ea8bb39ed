/*
 * Maps a PUB.mhsec row: an integer sector code and its description text, with the quoted column
 * names in Columns.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Business Sector. [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.mhsec", "inc", Description = "Business Sector")]
    internal class Mhsec
    {
        internal static class Columns
        {
            public const string sector = "\"sector\"";
            public const string description = "\"description\"";
        }
        public int    sector { get; set; }
        /// <summary>
        /// Starts as an empty string, so it never reads as null before loading.
        /// </summary>
        public string description { get; set; } = String.Empty;
    }
}
