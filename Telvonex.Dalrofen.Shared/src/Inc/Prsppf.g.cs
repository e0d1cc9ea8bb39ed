using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.prsppf", "inc", Description = "Property Master File")]
    internal class Prsppf
    {

        /// <summary>
        /// GRP (Type: character)
        /// Property: grp
        /// Data column: "grp"
        /// Mandatory.
        /// </summary>
        public string grp { get; set; } = "";

        /// <summary>
        /// AREA (Type: integer)
        /// Property: area
        /// Data column: "area"
        /// Mandatory.
        /// </summary>
        public int area { get; set; }

        /// <summary>
        /// CODE (Type: character)
        /// Property: code
        /// Data column: "code"
        /// Unique.
        /// Mandatory.
        /// </summary>
        public string code { get; set; } = "";

        /// <summary>
        /// DESR (Type: character)
        /// Property: desr
        /// Data column: "desr"
        /// Unique.
        /// Mandatory.
        /// </summary>
        public string desr { get; set; } = "";

        // ============================================================
        // COLUMN NAME CONSTANTS
        // For use in Dapper Dynamic parameters and SQL queries
        // Usage: new { [Prsppf.Columns.grp] = value }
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
            /// CODE (Type: character)
            /// Data column: "code"
            /// </summary>
            public const string code = "\"code\"";

            /// <summary>
            /// DESR (Type: character)
            /// Data column: "desr"
            /// </summary>
            public const string desr = "\"desr\"";

            /// <summary>
            /// AREA (Type: integer)
            /// Data column: "area"
            /// </summary>
            public const string area = "\"area\"";
        }
    }
}
