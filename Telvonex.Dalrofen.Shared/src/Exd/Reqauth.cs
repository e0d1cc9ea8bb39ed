/*
 * Holds one row of PUB.reqauth, pairing a pass_code with a pass_word; both are strings that
 * default to empty. Columns gives their quoted, hyphenated names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.reqauth
    /// Requisition Authorization File
    /// </summary>

    [TableMetadata("PUB.reqauth", "exd", Description = "Requisition Authorization File")]

    internal class Reqauth
    {
        /// <summary>
        /// Pass Code
        /// </summary>
        
        public string pass_code { get; set; } = string.Empty;
        /// <summary>
        /// Pass Word
        /// </summary>

        public string pass_word { get; set; } = string.Empty;

        /// <summary>
        /// pass_code is spelt "pass-code", the same as the pass_code column in Isctcf.
        /// </summary>
        internal static class Columns
        {
            public const string pass_code = "\"pass-code\"";
            public const string pass_word = "\"pass-word\"";
        }
    }
}
