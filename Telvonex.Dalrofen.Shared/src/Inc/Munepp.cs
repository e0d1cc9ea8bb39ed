/*
 * Holds one row of PUB.munepp, which its attribute describes as a prepaid meter export file. It
 * has a settable property for each column and a Columns class with the quoted database names. The
 * record carries both the current and the old meter number and account.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munepp", "inc", Description = "munepp. (prepaid meter export file)")]
    internal class Munepp
    {

        public DateTime export_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// exported defaults to false and export_date to DateTime.MinValue, so a new instance
        /// starts out not exported and with no date.
        /// </summary>
        public bool exported { get; set; } = false;
        public string meter_no { get; set; } = string.Empty;
        public decimal acc { get; set; } = 0m;
        public string type { get; set; } = string.Empty;
        public string old_meter_no { get; set; } = string.Empty;
        public decimal old_acc { get; set; } = 0m;

        internal static class Columns
        {
            public const string export_date = "\"export-date\"";
            public const string exported = "\"exported\"";
            public const string meter_no = "\"meter-no\"";
            public const string acc = "\"acc\"";
            public const string type = "\"type\"";
            public const string old_meter_no = "\"old-meter-no\"";
            public const string old_acc = "\"old-acc\"";
        }
    }
}
