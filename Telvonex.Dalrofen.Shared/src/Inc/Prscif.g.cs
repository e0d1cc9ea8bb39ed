using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.prscif", "inc", Description = "Property Management Cost Item File")]
    internal class Prscif
    {

        /// <summary>
        /// ACC (Type: decimal)
        /// Property: acc
        /// Data column: "acc"
        /// Mandatory.
        /// </summary>
        public decimal acc { get; set; }

        /// <summary>
        /// COMPANY (Type: integer)
        /// Property: company
        /// Data column: "company"
        /// Mandatory.
        /// </summary>
        public int company { get; set; }

        /// <summary>
        /// PAY-NO (Type: integer)
        /// Property: pay_no
        /// Data column: "pay-no"
        /// Mandatory.
        /// </summary>
        public int pay_no { get; set; }

        /// <summary>
        /// SCHEME (Type: integer)
        /// Property: scheme
        /// Data column: "scheme"
        /// Mandatory.
        /// </summary>
        public int scheme { get; set; }

        /// <summary>
        /// TYPE (Type: integer)
        /// Property: type
        /// Data column: "type"
        /// Mandatory.
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// CODE (Type: integer)
        /// Property: code
        /// Data column: "code"
        /// Mandatory.
        /// </summary>
        public int code { get; set; }

        /// <summary>
        /// PERS (Type: integer)
        /// Property: pers
        /// Data column: "pers"
        /// Mandatory.
        /// </summary>
        public int pers { get; set; }

        // ============================================================
        // COLUMN NAME CONSTANTS
        // For use in Dapper Dynamic parameters and SQL queries
        // Usage: new { [Prscif.Columns.acc] = value }
        // Provides compile-time safety for dynamic queries
        // ============================================================
        internal static class Columns
        {
            /// <summary>
            /// ACC (Type: decimal)
            /// Data column: "acc"
            /// </summary>
            public const string acc = "\"acc\"";

            /// <summary>
            /// COMPANY (Type: integer)
            /// Data column: "company"
            /// </summary>
            public const string company = "\"company\"";

            /// <summary>
            /// PAY-NO (Type: integer)
            /// Data column: "pay-no"
            /// </summary>
            public const string pay_no = "\"pay-no\"";

            /// <summary>
            /// SCHEME (Type: integer)
            /// Data column: "scheme"
            /// </summary>
            public const string scheme = "\"scheme\"";

            /// <summary>
            /// TYPE (Type: integer)
            /// Data column: "type"
            /// </summary>
            public const string type = "\"type\"";

            /// <summary>
            /// CODE (Type: integer)
            /// Data column: "code"
            /// </summary>
            public const string code = "\"code\"";

            /// <summary>
            /// PERS (Type: integer)
            /// Data column: "pers"
            /// </summary>
            public const string pers = "\"pers\"";
        }
    }
}
