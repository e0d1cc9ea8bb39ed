using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.RBREPORT", "inc", Description = "Print Engine. (Used for storing information on reports to be printed by the Progress Report Engine)")]
    internal class RBREPORT
    {

        /// <summary>
        /// RB-REPORT-LIBRARY (Type: character)
        /// Property: RB_REPORT_LIBRARY
        /// Data column: "RB-REPORT-LIBRARY"
        /// Mandatory.
        /// </summary>
        public string RB_REPORT_LIBRARY { get; set; } = "";

        /// <summary>
        /// RB-REPORT-NAME (Type: character)
        /// Property: RB_REPORT_NAME
        /// Data column: "RB-REPORT-NAME"
        /// Mandatory.
        /// </summary>
        public string RB_REPORT_NAME { get; set; } = "";

        /// <summary>
        /// RB-DB-CONNECTION (Type: character)
        /// Property: RB_DB_CONNECTION
        /// Data column: "RB-DB-CONNECTION"
        /// </summary>
        public string RB_DB_CONNECTION { get; set; } = "";

        /// <summary>
        /// RB-INCLUDE-RECORDS (Type: character)
        /// Property: RB_INCLUDE_RECORDS
        /// Data column: "RB-INCLUDE-RECORDS"
        /// </summary>
        public string RB_INCLUDE_RECORDS { get; set; } = "";

        /// <summary>
        /// RB-FILTER (Type: character)
        /// Property: RB_FILTER
        /// Data column: "RB-FILTER"
        /// </summary>
        public string RB_FILTER { get; set; } = "";

        /// <summary>
        /// RB-MEMO-FILE (Type: character)
        /// Property: RB_MEMO_FILE
        /// Data column: "RB-MEMO-FILE"
        /// </summary>
        public string RB_MEMO_FILE { get; set; } = "";

        /// <summary>
        /// RB-PRINT-DESTINATION (Type: character)
        /// Property: RB_PRINT_DESTINATION
        /// Data column: "RB-PRINT-DESTINATION"
        /// Mandatory.
        ///</summary>
        public string RB_PRINT_DESTINATION { get; set; } = "";

        /// <summary>
        /// RB-PRINTER-NAME (Type: character)
        /// Property: RB_PRINTER_NAME
        /// Data column: "RB-PRINTER-NAME"
        /// </summary>
        public string RB_PRINTER_NAME { get; set; } = "";

        /// <summary>
        /// RB-PRINTER-PORT (Type: character)
        /// Property: RB_PRINTER_PORT
        /// Data column: "RB-PRINTER-PORT"
        /// </summary>
        public string RB_PRINTER_PORT { get; set; } = "";

        /// <summary>
        /// RB-OUTPUT-FILE (Type: character)
        /// Property: RB_OUTPUT_FILE
        /// Data column: "RB-OUTPUT-FILE"
        /// </summary>
        public string RB_OUTPUT_FILE { get; set; } = "";

        /// <summary>
        /// RB-BEGIN-PAGE (Type: integer)
        /// Property: RB_BEGIN_PAGE
        /// Data column: "RB-BEGIN-PAGE"
        /// </summary>
        public int RB_BEGIN_PAGE { get; set; }

        /// <summary>
        /// RB-NUMBER-COPIES (Type: integer)
        /// Property: RB_NUMBER_COPIES
        /// Data column: "RB-NUMBER-COPIES"
        /// </summary>
        public int RB_NUMBER_COPIES { get; set; }

        /// <summary>
        /// RB-END-PAGE (Type: integer)
        /// Property: RB_END_PAGE
        /// Data column: "RB-END-PAGE"
        /// </summary>
        public int RB_END_PAGE { get; set; }

        /// <summary>
        /// RB-TEST-PATTERN (Type: logical)
        /// Property: RB_TEST_PATTERN
        /// Data column: "RB-TEST-PATTERN"
        /// </summary>
        public bool RB_TEST_PATTERN { get; set; }

        /// <summary>
        /// RB-WINDOW-TITLE (Type: character)
        /// Property: RB_WINDOW_TITLE
        /// Data column: "RB-WINDOW-TITLE"
        /// </summary>
        public string RB_WINDOW_TITLE { get; set; } = "";

        /// <summary>
        /// RB-DISPLAY-ERRORS (Type: logical)
        /// Property: RB_DISPLAY_ERRORS
        /// Data column: "RB-DISPLAY-ERRORS"
        /// </summary>
        public bool RB_DISPLAY_ERRORS { get; set; }

        /// <summary>
        /// RB-DISPLAY-STATUS (Type: logical)
        /// Property: RB_DISPLAY_STATUS
        /// Data column: "RB-DISPLAY-STATUS"
        /// </summary>
        public bool RB_DISPLAY_STATUS { get; set; }

        /// <summary>
        /// RB-OTHER-PARAMETERS (Type: character)
        /// Property: RB_OTHER_PARAMETERS
        /// Data column: "RB-OTHER-PARAMETERS"
        /// </summary>
        public string RB_OTHER_PARAMETERS { get; set; } = "";

        /// <summary>
        /// RB-STATUS (Type: character)
        /// Property: RB_STATUS
        /// Data column: "RB-STATUS"
        /// </summary>
        public string RB_STATUS { get; set; } = "";

        /// <summary>
        /// RB-TAG (Type: character)
        /// Property: RB_TAG
        /// Data column: "RB-TAG"
        /// Mandatory.
        /// </summary>
        public string RB_TAG { get; set; } = "";

        /// <summary>
        /// user_login (Type: character)
        /// Property: user_login
        /// Data column: "user_login"
        /// </summary>
        public string user_login { get; set; } = "";

        /// <summary>
        /// s_time (Type: character)
        /// Property: s_time
        /// Data column: "s_time"
        /// </summary>
        public string s_time { get; set; } = "";

        // ============================================================
        // COLUMN NAME CONSTANTS
        // For use in Dapper Dynamic parameters and SQL queries
        // Usage: new { [RBREPORT.Columns.RB_REPORT_LIBRARY] = value }
        // Provides compile-time safety for dynamic queries
        // ============================================================
        internal static class Columns
        {
            /// <summary>
            /// RB-REPORT-LIBRARY (Type: character)
            /// Data column: "RB-REPORT-LIBRARY"
            /// </summary>
            public const string RB_REPORT_LIBRARY = "\"RB-REPORT-LIBRARY\"";

            /// <summary>
            /// RB-REPORT-NAME (Type: character)
            /// Data column: "RB-REPORT-NAME"
            /// </summary>
            public const string RB_REPORT_NAME = "\"RB-REPORT-NAME\"";

            /// <summary>
            /// RB-DB-CONNECTION (Type: character)
            /// Data column: "RB-DB-CONNECTION"
            /// </summary>
            public const string RB_DB_CONNECTION = "\"RB-DB-CONNECTION\"";

            /// <summary>
            /// RB-INCLUDE-RECORDS (Type: character)
            /// Data column: "RB-INCLUDE-RECORDS"
            /// </summary>
            public const string RB_INCLUDE_RECORDS = "\"RB-INCLUDE-RECORDS\"";

            /// <summary>
            /// RB-FILTER (Type: character)
            /// Data column: "RB-FILTER"
            /// </summary>
            public const string RB_FILTER = "\"RB-FILTER\"";

            /// <summary>
            /// RB-MEMO-FILE (Type: character)
            /// Data column: "RB-MEMO-FILE"
            /// </summary>
            public const string RB_MEMO_FILE = "\"RB-MEMO-FILE\"";

            /// <summary>
            /// RB-PRINT-DESTINATION (Type: character)
            /// Data column: "RB-PRINT-DESTINATION"
            /// </summary>
            public const string RB_PRINT_DESTINATION = "\"RB-PRINT-DESTINATION\"";

            /// <summary>
            /// RB-PRINTER-NAME (Type: character)
            /// Data column: "RB-PRINTER-NAME"
            /// </summary>
            public const string RB_PRINTER_NAME = "\"RB-PRINTER-NAME\"";

            /// <summary>
            /// RB-PRINTER-PORT (Type: character)
            /// Data column: "RB-PRINTER-PORT"
            /// </summary>
            public const string RB_PRINTER_PORT = "\"RB-PRINTER-PORT\"";

            /// <summary>
            /// RB-OUTPUT-FILE (Type: character)
            /// Data column: "RB-OUTPUT-FILE"
            /// </summary>
            public const string RB_OUTPUT_FILE = "\"RB-OUTPUT-FILE\"";

            /// <summary>
            /// RB-BEGIN-PAGE (Type: integer)
            /// Data column: "RB-BEGIN-PAGE"
            /// </summary>
            public const string RB_BEGIN_PAGE = "\"RB-BEGIN-PAGE\"";

            /// <summary>
            /// RB-NUMBER-COPIES (Type: integer)
            /// Data column: "RB-NUMBER-COPIES"
            /// </summary>
            public const string RB_NUMBER_COPIES = "\"RB-NUMBER-COPIES\"";

            /// <summary>
            /// RB-END-PAGE (Type: integer)
            /// Data column: "RB-END-PAGE"
            /// </summary>
            public const string RB_END_PAGE = "\"RB-END-PAGE\"";

            /// <summary>
            /// RB-TEST-PATTERN (Type: logical)
            /// Data column: "RB-TEST-PATTERN"
            /// </summary>
            public const string RB_TEST_PATTERN = "\"RB-TEST-PATTERN\"";

            /// <summary>
            /// RB-WINDOW-TITLE (Type: character)
            /// Data column: "RB-WINDOW-TITLE"
            /// </summary>
            public const string RB_WINDOW_TITLE = "\"RB-WINDOW-TITLE\"";

            /// <summary>
            /// RB-DISPLAY-ERRORS (Type: logical)
            /// Data column: "RB-DISPLAY-ERRORS"
            /// </summary>
            public const string RB_DISPLAY_ERRORS = "\"RB-DISPLAY-ERRORS\"";

            /// <summary>
            /// RB-DISPLAY-STATUS (Type: logical)
            /// Data column: "RB-DISPLAY-STATUS"
            /// </summary>
            public const string RB_DISPLAY_STATUS = "\"RB-DISPLAY-STATUS\"";

            /// <summary>
            /// RB-OTHER-PARAMETERS (Type: character)
            /// Data column: "RB-OTHER-PARAMETERS"
            /// </summary>
            public const string RB_OTHER_PARAMETERS = "\"RB-OTHER-PARAMETERS\"";

            /// <summary>
            /// RB-STATUS (Type: character)
            /// Data column: "RB-STATUS"
            /// </summary>
            public const string RB_STATUS = "\"RB-STATUS\"";

            /// <summary>
            /// RB-TAG (Type: character)
            /// Data column: "RB-TAG"
            /// </summary>
            public const string RB_TAG = "\"RB-TAG\"";

            /// <summary>
            /// user_login (Type: character)
            /// Data column: "user_login"
            /// </summary>
            public const string user_login = "\"user_login\"";

            /// <summary>
            /// s_time (Type: character)
            /// Data column: "s_time"
            /// </summary>
            public const string s_time = "\"s_time\"";
        }
    }
}
