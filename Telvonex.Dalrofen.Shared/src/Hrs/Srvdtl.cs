/*
 * Models the PUB.srvdtl table. Columns gives four quoted column names, and the properties hold one
 * row, with emp_code as an int and service_code as text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.srvdtl", "hrs",
     Description = "Service Details. (Holds an employees service details history)")]
    internal class Srvdtl
    {
        internal static class Columns
        {
            public const string emp_code = "\"emp-code\"";
            public const string start_date = "\"start-date\"";
            public const string end_date = "\"end-date\"";
            public const string service_code = "\"service-code\"";
        }
        public int emp_code { get; set; }
        /// <summary>
        /// Both dates start at DateTime.MinValue, so a new instance keeps that value for its start
        /// and end dates until they are set.
        /// </summary>
        public DateTime start_date { get; set; } = DateTime.MinValue;
        public DateTime end_date { get; set; } = DateTime.MinValue;
        public string service_code { get; set; } = string.Empty;
    }
}
