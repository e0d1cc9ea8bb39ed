using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.prgpmf", "inc", Description = "Property Master File")]
    internal class Prgpmf
    {

        /// <summary>
        /// COMPANY (Type: integer)
        /// Property: company
        /// Data column: "company"
        /// </summary>
        public int company { get; set; }

        /// <summary>
        /// ERF-NO (Type: character)
        /// Property: erf_no
        /// Data column: "erf-no"
        /// </summary>
        public string erf_no { get; set; } = "";

        /// <summary>
        /// SUB-NO (Type: integer)
        /// Property: sub_no
        /// Data column: "sub-no"
        /// </summary>
        public int sub_no { get; set; }

        /// <summary>
        /// STREET-NO (Type: character)
        /// Property: street_no
        /// Data column: "street-no"
        /// </summary>
        public string street_no { get; set; } = "";

        /// <summary>
        /// STR-NAME (Type: character)
        /// Property: str_name
        /// Data column: "str-name"
        /// </summary>
        public string str_name { get; set; } = "";

        /// <summary>
        /// ADDR1 (Type: character)
        /// Property: addr1
        /// Data column: "addr1"
        /// </summary>
        public string addr1 { get; set; } = "";

        /// <summary>
        /// ADDR2 (Type: character)
        /// Property: addr2
        /// Data column: "addr2"
        /// </summary>
        public string addr2 { get; set; } = "";

        /// <summary>
        /// SITE (Type: integer)
        /// Property: site
        /// Data column: "site"
        /// </summary>
        public int site { get; set; }

        /// <summary>
        /// BLDG (Type: integer)
        /// Property: bldg
        /// Data column: "bldg"
        /// </summary>
        public int bldg { get; set; }

        /// <summary>
        /// AREA (Type: integer)
        /// Property: area
        /// Data column: "area"
        /// </summary>
        public int area { get; set; }

        /// <summary>
        /// DESCR (Type: character)
        /// Property: descr
        /// Data column: "descr"
        /// </summary>
        public string descr { get; set; } = "";

        /// <summary>
        /// RENTAL (Type: integer)
        /// Property: rental
        /// Data column: "rental"
        /// </summary>
        public int rental { get; set; }

        // ============================================================
        // COLUMN NAME CONSTANTS
        // For use in Dapper Dynamic parameters and SQL queries
        // Usage: new { [Prgpmf.Columns.company] = value }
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
            /// ERF-NO (Type: character)
            /// Data column: "erf-no"
            /// </summary>
            public const string erf_no = "\"erf-no\"";

            /// <summary>
            /// SUB-NO (Type: integer)
            /// Data column: "sub-no"
            /// </summary>
            public const string sub_no = "\"sub-no\"";

            /// <summary>
            /// STREET-NO (Type: character)
            /// Data column: "street-no"
            /// </summary>
            public const string street_no = "\"street-no\"";

            /// <summary>
            /// STR-NAME (Type: character)
            /// Data column: "str-name"
            /// </summary>
            public const string str_name = "\"str-name\"";

            /// <summary>
            /// ADDR1 (Type: character)
            /// Data column: "addr1"
            /// </summary>
            public const string addr1 = "\"addr1\"";

            /// <summary>
            /// ADDR2 (Type: character)
            /// Data column: "addr2"
            /// </summary>
            public const string addr2 = "\"addr2\"";

            /// <summary>
            /// SITE (Type: integer)
            /// Data column: "site"
            /// </summary>
            public const string site = "\"site\"";

            /// <summary>
            /// BLDG (Type: integer)
            /// Data column: "bldg"
            /// </summary>
            public const string bldg = "\"bldg\"";

            /// <summary>
            /// AREA (Type: integer)
            /// Data column: "area"
            /// </summary>
            public const string area = "\"area\"";

            /// <summary>
            /// DESCR (Type: character)
            /// Data column: "descr"
            /// </summary>
            public const string descr = "\"descr\"";

            /// <summary>
            /// RENTAL (Type: integer)
            /// Data column: "rental"
            /// </summary>
            public const string rental = "\"rental\"";
        }
    }
}
