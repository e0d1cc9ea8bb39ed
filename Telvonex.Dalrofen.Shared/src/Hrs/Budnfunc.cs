/*
 * Models a row of PUB.budnfunc: a text grad-nr and int seq, then text func and nfunction codes
 * with a decimal percent. It has the same grad-nr, seq and percent shape as PUB.budfund, with two
 * code columns where that table has fund.
 */
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    ///     Budget function codes
    /// </summary>
    [Metadata.TableMetadata("PUB.budnfunc", "hrs", Description = "Budget function codes")]
    internal class Budnfunc
    {
        /// <summary>Field: grad-nr</summary>
        public string grad_nr                    { get; set; } = string.Empty;

        /// <summary>Field: seq</summary>
        public int seq                           { get; set; }

        /// <summary>Field: func</summary>
        public string func                       { get; set; } = string.Empty;

        /// <summary>Field: nfunction</summary>
        public string nfunction                  { get; set; } = string.Empty;

        /// <summary>Field: percent</summary>
        public decimal percent                   { get; set; }

        /// <summary>
        /// Each constant is the column name inside double quotes, ready to embed as an SQL
        /// identifier.
        /// </summary>
        internal static class Columns
        {
            public const string grad_nr = "\"grad-nr\"";
            public const string seq = "\"seq\"";
            public const string func = "\"func\"";
            public const string nfunction = "\"nfunction\"";
            public const string percent = "\"percent\"";
        }
    }
}
