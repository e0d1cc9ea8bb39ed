using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.prspgf", "inc", Description = "Property Master File")]
    internal class Prspgf
    {

        /// <summary>
        /// GRP (Type: character)
        /// Property: grp
        /// Data column: "grp"
        /// Unique.
        /// Mandatory.
        /// </summary>
        public string grp { get; set; } = "";

        /// <summary>
        /// DECR (Type: character)
        /// Property: decr
        /// Data column: "decr"
        /// Unique.
        /// </summary>
        public string decr { get; set; } = "";

        // ============================================================
        // COLUMN NAME CONSTANTS
        // For use in Dapper Dynamic parameters and SQL queries
        // Usage: new { [Prspgf.Columns.grp] = value }
        // Provides compile-time safety for dynamic queries
        // ============================================================
        internal static class Columns
        {
            /// <summary>
            /// GRP (Type: character)
            /// Data column: "grp"
            /// </summary>
            public const string grp = "\"grp\"";

            /// <summary>
            /// DECR (Type: character)
            /// Data column: "decr"
            /// </summary>
            public const string decr = "\"decr\"";
        }
    }
}
