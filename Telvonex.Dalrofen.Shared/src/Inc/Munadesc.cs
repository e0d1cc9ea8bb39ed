/*
 * Maps one PUB.munadesc row pairing a text code with its descr, both starting as empty strings.
 * Columns gives their quoted names.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Adress Description. [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.munadesc", "inc", Description = "Adress Description")]
    internal class Munadesc
    {
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string descr = "\"descr\"";
        }
        /// <summary>
        /// code is a string here, the same type as code in Munacf and Munaddr.
        /// </summary>
        public string code { get; set; } = String.Empty;
        public string descr { get; set; } = String.Empty;
    }
}
