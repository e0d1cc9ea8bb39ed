/*
 * Holds one loan type row from PUB.lrtmf: a string type code and its description. Lrlmf.type is a
 * string of the same kind.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.lrtmf
    /// Loan Type File
    /// </summary>

    [TableMetadata("PUB.lrtmf", "exd", Description = "Loan Type File")]

    internal class Lrtmf
    {
        /// <summary>
        /// Operator Nominated  Type Code
        /// </summary>

        public string type { get; set; } = string.Empty;

        /// <summary>
        /// Description Of The Loan Type Code
        /// </summary>

        public string descrip { get; set; } = string.Empty;

        /// <summary>
        /// Quoted column names "type" and "descrip", with no hyphens to convert.
        /// </summary>
        internal static class Columns
        {
            public const string type = "\"type\"";
            public const string descrip = "\"descrip\"";
        }
    }
}
