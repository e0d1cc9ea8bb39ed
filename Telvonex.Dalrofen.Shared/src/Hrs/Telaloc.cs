/*
 * Models the PUB.telaloc table: a string code and description plus a decimal monthly_alloc, each
 * with a quoted column name in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.telaloc", "hrs",
     Description = "telaloc. (Telephone Allocations)")]
    internal class Telaloc
    {
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string description = "\"description\"";
            public const string monthly_alloc = "\"monthly-alloc\"";
        }
        public string code { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        /// <summary>
        /// monthly_alloc is a decimal and starts at 0.
        /// </summary>
        public decimal monthly_alloc { get; set; }
    }
}
