/*
 * Holds one receipting rate row from PUB.munratess: an effective date, a currency code and a
 * decimal rate. Columns gives the quoted names and MaxWidths gives the code length.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.munratess
    /// Receipting Rates Masterfile
    /// </summary>

    [TableMetadata("PUB.munratess", "exd", Description = "Receipting Rates Masterfile")]

    internal class Munratess
    {
        /// <summary>
        /// date defaults to DateTime.MinValue on a new instance.
        /// </summary>
        public DateTime date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// The Transacting Currency Code
        /// </summary>

        public string cur_code { get; set; } = string.Empty;

        /// <summary>
        /// Exchange Rate Per some unit-Relative To The Is And G/L Currency
        /// </summary>

        public decimal rate { get; set; }

        internal static class Columns
        {
            public const string date = "\"date\"";
            public const string cur_code = "\"cur-code\"";
            public const string rate = "\"rate\"";
        }

        internal static class MaxWidths
        {
            /// <summary>
            /// cur_code here is capped at 6 characters, narrower than the 16 allowed in Munrates.
            /// </summary>
            public const int cur_code = 6;
        }
    }
}
