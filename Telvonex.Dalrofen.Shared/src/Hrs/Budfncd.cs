/*
 * Models a row of PUB.budfncd: int budget year, item code, function and sequence, a text grad-nr
 * and a decimal vo-percent. Its function field has the same int type and column spelling as the
 * function column of Budfunc.
 */
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    ///     Override Allocation. (Budget override allocations)
    /// </summary>
    [Metadata.TableMetadata("PUB.budfncd", "hrs", Description = "Override Allocation. (Budget override allocations)")]
    internal class Budfncd
    {
        /// <summary>Field: byear</summary>
        public int byear                         { get; set; }

        /// <summary>Field: grad-nr</summary>
        public string grad_nr                    { get; set; } = string.Empty;

        /// <summary>Field: item-code</summary>
        public int item_code                     { get; set; }

        /// <summary>Field: function</summary>
        public int function                      { get; set; }

        /// <summary>Field: sequence</summary>
        public int sequence                      { get; set; }

        /// <summary>Field: vo-percent</summary>
        public decimal vo_percent                { get; set; }

        /// <summary>
        /// Quoted names keep vo-percent, item-code and grad-nr intact as single SQL identifiers.
        /// </summary>
        internal static class Columns
        {
            public const string byear = "\"byear\"";
            public const string grad_nr = "\"grad-nr\"";
            public const string item_code = "\"item-code\"";
            public const string function = "\"function\"";
            public const string sequence = "\"sequence\"";
            public const string vo_percent = "\"vo-percent\"";
        }
    }
}
