using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.prsscf", "inc", Description = "Property and Loans Stats File")]
    internal class Prsscf
    {

        /// <summary>
        /// STAT-CODE (Type: integer)
        /// Property: stat_code
        /// Data column: "stat-code"
        /// Unique.
        /// Mandatory.
        /// </summary>
        public int stat_code { get; set; }

        /// <summary>
        /// DESCR (Type: character)
        /// Property: descr
        /// Data column: "descr"
        /// Unique.
        /// Mandatory.
        /// </summary>
        public string descr { get; set; } = "";

        // ============================================================
        // COLUMN NAME CONSTANTS
        // For use in Dapper Dynamic parameters and SQL queries
        // Usage: new { [Prsscf.Columns.stat_code] = value }
        // Provides compile-time safety for dynamic queries
        // ============================================================
        internal static class Columns
        {
            /// <summary>
            /// STAT-CODE (Type: integer)
            /// Data column: "stat-code"
            /// </summary>
            public const string stat_code = "\"stat-code\"";

            /// <summary>
            /// DESCR (Type: character)
            /// Data column: "descr"
            /// </summary>
            public const string descr = "\"descr\"";
        }
    }
}
