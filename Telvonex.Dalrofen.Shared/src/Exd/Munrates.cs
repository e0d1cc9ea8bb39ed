/*
 * Holds one currency rate row from PUB.munrates: a currency code, a decimal rate, an effective
 * date and a base string. MaxWidths lists the longest allowed text for the two string columns; the
 * properties themselves accept any length.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.munrates
    /// Debtors Currencies Masterfile
    /// </summary>

    [TableMetadata("PUB.munrates", "exd", Description = "Debtors Currencies Masterfile")]

    internal class Munrates
    {
        /// <summary>
        /// The Transacting Currency Code (G/L Field)
        /// </summary>

        public string cur_code { get; set; } = string.Empty;

        /// <summary>
        /// Exchange Rate Per Amount. (Relative To The Is And G/L Currency)
        /// </summary>

        public decimal rate { get; set; }

        /// <summary>
        /// The Date The Exchange Rates Are Effective
        /// </summary>

        public DateTime date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Is/G/L Local Currency
        /// </summary>

        public string @base { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string cur_code = "\"cur-code\"";
            public const string rate = "\"rate\"";
            public const string date = "\"date\"";
            /// <summary>
            /// The @ lets the C# keyword base serve as a name; the column itself is "base".
            /// </summary>
            public const string @base = "\"base\"";
        }

        /// <summary>
        /// Maximum widths in characters: cur_code up to 16 and base up to 2. Nothing in this class
        /// checks them when a value is set.
        /// </summary>
        internal static class MaxWidths
        {
            public const int cur_code = 16;
            public const int @base = 2;
        }
    }
}
