using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.prssmf", "inc", Description = "Property amd Loan Stat Master")]
    internal class Prssmf
    {

        /// <summary>
        /// COMPANY (Type: integer)
        /// Property: company
        /// Data column: "company"
        /// Mandatory.
        /// </summary>
        public int company { get; set; }

        /// <summary>
        /// SCHEME (Type: integer)
        /// Property: scheme
        /// Data column: "scheme"
        /// Mandatory.
        /// </summary>
        public int scheme { get; set; }

        /// <summary>
        /// PAY-NO (Type: integer)
        /// Property: pay_no
        /// Data column: "pay-no"
        /// Mandatory.
        /// </summary>
        public int pay_no { get; set; }

        /// <summary>
        /// STAT-CODE (Type: integer)
        /// Property: stat_code
        /// Data column: "stat-code"
        /// Mandatory.
        /// </summary>
        public int stat_code { get; set; }

        /// <summary>
        /// AMT (Type: decimal)
        /// Property: amt
        /// Data column: "amt"
        /// Mandatory.
        /// </summary>
        public decimal amt { get; set; }

        /// <summary>
        /// ACC (Type: decimal)
        /// Property: acc
        /// Data column: "acc"
        /// Mandatory.
        /// </summary>
        public decimal acc { get; set; }

        // ============================================================
        // COLUMN NAME CONSTANTS
        // For use in Dapper Dynamic parameters and SQL queries
        // Usage: new { [Prssmf.Columns.company] = value }
        // Provides compile-time safety for dynamic queries
        // ============================================================
        internal static class Columns
        {
            /// <summary>
            /// COMPANY (Type: integer)
            /// Data column: "company"
            /// </summary>
            public const string company = "\"company\"";

            /// <summary>
            /// SCHEME (Type: integer)
            /// Data column: "scheme"
            /// </summary>
            public const string scheme = "\"scheme\"";

            /// <summary>
            /// PAY-NO (Type: integer)
            /// Data column: "pay-no"
            /// </summary>
            public const string pay_no = "\"pay-no\"";

            /// <summary>
            /// STAT-CODE (Type: integer)
            /// Data column: "stat-code"
            /// </summary>
            public const string stat_code = "\"stat-code\"";

            /// <summary>
            /// AMT (Type: decimal)
            /// Data column: "amt"
            /// </summary>
            public const string amt = "\"amt\"";

            /// <summary>
            /// ACC (Type: decimal)
            /// Data column: "acc"
            /// </summary>
            public const string acc = "\"acc\"";
        }
    }
}
