/*
 * Holds one row of the PUB.payacf table as an int type and a text descrip, which starts as an
 * empty string rather than null.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payacf", "hrs", Description = "Address code file")]
internal class Payacf
{
    /// <summary>
    /// Type type
    /// Payacf/type/type
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// Descrip description
    /// Payacf/description/descrip
    /// </summary>
    public string descrip { get; set; } = string.Empty;
    internal static class Columns
    {
        /// <summary>
        /// Each constant already carries its own double quotes, so it must not be quoted again.
        /// </summary>
        public const string type = "\"type\"";
        public const string descrip = "\"descrip\"";
    }
}
