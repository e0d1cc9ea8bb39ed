/*
 * Holds one row of the PUB.payadt table, a type number paired with its description text, which
 * starts as an empty string rather than null.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payadt", "hrs", Description = "payadt. (Address Type Masterfile e.g. postal residential work etc.)")]
internal class Payadt
{
    /// <summary>
    /// Type type
    /// Payadt/type/type
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// Description description
    /// Payadt/description/description
    /// </summary>
    public string description { get; set; } = string.Empty;
    internal static class Columns
    {
        /// <summary>
        /// Both constants already include the surrounding double quotes, so they must not be quoted
        /// again.
        /// </summary>
        public const string type = "\"type\"";
        public const string description = "\"description\"";
    }
}
