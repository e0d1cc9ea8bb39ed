/*
 * Maps a row of PUB.iglrhf to a string report_id, a heading and an int company, with quoted column
 * names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglrhf", "exd", Description = "Report Header File")]
    class Iglrhf
    {
        /// <summary>
        /// report_id is a string here and in Iglrpf, so the two compare directly.
        /// </summary>
        public string report_id { get; set; } = string.Empty;
        public string rhf_heading { get; set; } = string.Empty;
        public int company { get; set; }

        internal static class Columns
        {
            public const string report_id = @"""report-id""";
            public const string rhf_heading = @"""rhf-heading""";
            public const string company = @"""company""";
        }
    }
}
