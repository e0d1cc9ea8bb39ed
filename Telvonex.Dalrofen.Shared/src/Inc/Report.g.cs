using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.report", "inc", Description = "Report File")]
    internal class Report
    {

        /// <summary>
        /// char001 (Type: character)
        /// Property: char001
        /// Data column: "char001"
        /// </summary>
        public string char001 { get; set; } = "";

        /// <summary>
        /// char002 (Type: character)
        /// Property: char002
        /// Data column: "char002"
        /// </summary>
        public string char002 { get; set; } = "";

        /// <summary>
        /// char003 (Type: character)
        /// Property: char003
        /// Data column: "char003"
        /// </summary>
        public string char003 { get; set; } = "";

        /// <summary>
        /// char004 (Type: character)
        /// Property: char004
        /// Data column: "char004"
        /// </summary>
        public string char004 { get; set; } = "";

        /// <summary>
        /// char005 (Type: character)
        /// Property: char005
        /// Data column: "char005"
        /// </summary>
        public string char005 { get; set; } = "";

        /// <summary>
        /// dec001 (Type: decimal)
        /// Property: dec001
        /// Data column: "dec001"
        /// </summary>
        public decimal dec001 { get; set; }

        /// <summary>
        /// dec002 (Type: decimal)
        /// Property: dec002
        /// Data column: "dec002"
        /// </summary>
        public decimal dec002 { get; set; }

        /// <summary>
        /// dec003 (Type: decimal)
        /// Property: dec003
        /// Data column: "dec003"
        /// </summary>
        public decimal dec003 { get; set; }

        /// <summary>
        /// dec004 (Type: decimal)
        /// Property: dec004
        /// Data column: "dec004"
        /// </summary>
        public decimal dec004 { get; set; }

        /// <summary>
        /// dec005 (Type: decimal)
        /// Property: dec005
        /// Data column: "dec005"
        /// </summary>
        public decimal dec005 { get; set; }

        /// <summary>
        /// int001 (Type: integer)
        /// Property: int001
        /// Data column: "int001"
        /// </summary>
        public int int001 { get; set; }

        /// <summary>
        /// int002 (Type: integer)
        /// Property: int002
        /// Data column: "int002"
        /// </summary>
        public int int002 { get; set; }

        /// <summary>
        /// int003 (Type: integer)
        /// Property: int003
        /// Data column: "int003"
        /// </summary>
        public int int003 { get; set; }

        /// <summary>
        /// int004 (Type: integer)
        /// Property: int004
        /// Data column: "int004"
        /// </summary>
        public int int004 { get; set; }

        /// <summary>
        /// int005 (Type: integer)
        /// Property: int005
        /// Data column: "int005"
        /// </summary>
        public int int005 { get; set; }

        /// <summary>
        /// char006 (Type: character)
        /// Property: char006
        /// Data column: "char006"
        /// </summary>
        public string char006 { get; set; } = "";

        /// <summary>
        /// char007 (Type: character)
        /// Property: char007
        /// Data column: "char007"
        /// </summary>
        public string char007 { get; set; } = "";

        /// <summary>
        /// char008 (Type: character)
        /// Property: char008
        /// Data column: "char008"
        /// </summary>
        public string char008 { get; set; } = "";

        /// <summary>
        /// char009 (Type: character)
        /// Property: char009
        /// Data column: "char009"
        /// </summary>
        public string char009 { get; set; } = "";

        /// <summary>
        /// char010 (Type: character)
        /// Property: char010
        /// Data column: "char010"
        /// </summary>
        public string char010 { get; set; } = "";

        /// <summary>
        /// date001 (Type: date)
        /// Property: date001
        /// Data column: "date001"
        /// </summary>
        public DateTime date001 { get; set; } = DateTime.MinValue;

        /// <summary>
        /// date002 (Type: date)
        /// Property: date002
        /// Data column: "date002"
        /// </summary>
        public DateTime date002 { get; set; } = DateTime.MinValue;

        /// <summary>
        /// report (Type: character)
        /// Property: report
        /// Data column: "report"
        /// </summary>
        public string report { get; set; } = "";

        // ============================================================
        // COLUMN NAME CONSTANTS
        // For use in Dapper Dynamic parameters and SQL queries
        // Usage: new { [Report.Columns.char001] = value }
        // Provides compile-time safety for dynamic queries
        // ============================================================
        internal static class Columns
        {
            /// <summary>
            /// char001 (Type: character)
            /// Data column: "char001"
            /// </summary>
            public const string char001 = "\"char001\"";

            /// <summary>
            /// char002 (Type: character)
            /// Data column: "char002"
            /// </summary>
            public const string char002 = "\"char002\"";

            /// <summary>
            /// char003 (Type: character)
            /// Data column: "char003"
            /// </summary>
            public const string char003 = "\"char003\"";

            /// <summary>
            /// char004 (Type: character)
            /// Data column: "char004"
            /// </summary>
            public const string char004 = "\"char004\"";

            /// <summary>
            /// char005 (Type: character)
            /// Data column: "char005"
            /// </summary>
            public const string char005 = "\"char005\"";

            /// <summary>
            /// dec001 (Type: decimal)
            /// Data column: "dec001"
            /// </summary>
            public const string dec001 = "\"dec001\"";

            /// <summary>
            /// dec002 (Type: decimal)
            /// Data column: "dec002"
            /// </summary>
            public const string dec002 = "\"dec002\"";

            /// <summary>
            /// dec003 (Type: decimal)
            /// Data column: "dec003"
            /// </summary>
            public const string dec003 = "\"dec003\"";

            /// <summary>
            /// dec004 (Type: decimal)
            /// Data column: "dec004"
            /// </summary>
            public const string dec004 = "\"dec004\"";

            /// <summary>
            /// dec005 (Type: decimal)
            /// Data column: "dec005"
            /// </summary>
            public const string dec005 = "\"dec005\"";

            /// <summary>
            /// int001 (Type: integer)
            /// Data column: "int001"
            /// </summary>
            public const string int001 = "\"int001\"";

            /// <summary>
            /// int002 (Type: integer)
            /// Data column: "int002"
            /// </summary>
            public const string int002 = "\"int002\"";

            /// <summary>
            /// int003 (Type: integer)
            /// Data column: "int003"
            /// </summary>
            public const string int003 = "\"int003\"";

            /// <summary>
            /// int004 (Type: integer)
            /// Data column: "int004"
            /// </summary>
            public const string int004 = "\"int004\"";

            /// <summary>
            /// int005 (Type: integer)
            /// Data column: "int005"
            /// </summary>
            public const string int005 = "\"int005\"";

            /// <summary>
            /// char006 (Type: character)
            /// Data column: "char006"
            /// </summary>
            public const string char006 = "\"char006\"";

            /// <summary>
            /// char007 (Type: character)
            /// Data column: "char007"
            /// </summary>
            public const string char007 = "\"char007\"";

            /// <summary>
            /// char008 (Type: character)
            /// Data column: "char008"
            /// </summary>
            public const string char008 = "\"char008\"";

            /// <summary>
            /// char009 (Type: character)
            /// Data column: "char009"
            /// </summary>
            public const string char009 = "\"char009\"";

            /// <summary>
            /// char010 (Type: character)
            /// Data column: "char010"
            /// </summary>
            public const string char010 = "\"char010\"";

            /// <summary>
            /// date001 (Type: date)
            /// Data column: "date001"
            /// </summary>
            public const string date001 = "\"date001\"";

            /// <summary>
            /// date002 (Type: date)
            /// Data column: "date002"
            /// </summary>
            public const string date002 = "\"date002\"";

            /// <summary>
            /// report (Type: character)
            /// Data column: "report"
            /// </summary>
            public const string report = "\"report\"";
        }
    }
}
