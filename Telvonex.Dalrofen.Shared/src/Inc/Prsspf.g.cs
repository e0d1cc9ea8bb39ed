using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.prsspf", "inc", Description = "Sub Property Master File")]
    internal class Prsspf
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
        /// Mandatory.
        /// </summary>
        public string code { get; set; } = "";

        /// <summary>
        /// SUB-CODE (Type: character)
        /// Property: sub_code
        /// Data column: "sub-code"
        /// Unique.
        /// Mandatory.
        /// </summary>
        public string sub_code { get; set; } = "";

        /// <summary>
        /// DECR (Type: character)
        /// Property: decr
        /// Data column: "decr"
        /// Unique.
        /// Mandatory.
        /// </summary>
        public string decr { get; set; } = "";

        // ============================================================
        // COLUMN NAME CONSTANTS
        // For use in Dapper Dynamic parameters and SQL queries
        // Usage: new { [Prsspf.Columns.grp] = value }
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
            /// SUB-CODE (Type: character)
            /// Data column: "sub-code"
            /// </summary>
            public const string sub_code = "\"sub-code\"";

            /// <summary>
            /// DECR (Type: character)
            /// Data column: "decr"
            /// </summary>
            public const string decr = "\"decr\"";

            /// <summary>
            /// AREA (Type: integer)
            /// Data column: "area"
            /// </summary>
            public const string area = "\"area\"";
        }
    }
}
