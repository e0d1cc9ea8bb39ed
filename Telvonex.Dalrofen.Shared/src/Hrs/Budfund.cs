/*
 * Models a row of PUB.budfund: a text grad-nr and int seq, then a text fund code and its decimal
 * percent. Text fields default to empty strings and numbers to zero.
 */
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    ///     Budget SCOA fund
    /// </summary>
    [Metadata.TableMetadata("PUB.budfund", "hrs", Description = "Budget SCOA fund")]
    internal class Budfund
    {
        /// <summary>Field: grad-nr</summary>
        public string grad_nr                    { get; set; } = string.Empty;

        /// <summary>Field: seq</summary>
        public int seq                           { get; set; }

        /// <summary>Field: fund</summary>
        public string fund                       { get; set; } = string.Empty;

        /// <summary>Field: percent</summary>
        public decimal percent                   { get; set; }

        /// <summary>
        /// Quoted names; grad-nr needs the quotes so its hyphen is not read as a minus sign.
        /// </summary>
        internal static class Columns
        {
            public const string grad_nr = "\"grad-nr\"";
            public const string seq = "\"seq\"";
            public const string fund = "\"fund\"";
            public const string percent = "\"percent\"";
        }
    }
}
