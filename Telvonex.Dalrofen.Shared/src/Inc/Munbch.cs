/*
 * Maps one PUB.munbch row keyed by cy_code and period, with a run date, monthly and annual due
 * dates, and two text fields. The class is data only, with quoted column names in Columns.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Billing Cycle History. [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.munbch", "inc", Description = "Billing Cycle History")]
    internal class Munbch
    {
        internal static class Columns
        {
            public const string cy_code = "\"cy-code\"";
            public const string period = "\"period\"";
            public const string run_date = "\"run-date\"";
            public const string due_date_monthly = "\"due-date-monthly\"";
            public const string due_date_ann = "\"due-date-ann\"";
            public const string stat_mess = "\"stat-mess\"";
            public const string other = "\"other\"";
        }
        public string cy_code { get; set; } = String.Empty;
        public int    period { get; set; }
        /// <summary>
        /// The three dates start at DateTime.MinValue, so a row built in code without them reads as
        /// dated at the earliest possible value.
        /// </summary>
        public DateTime run_date { get; set; } = DateTime.MinValue;
        public DateTime due_date_monthly { get; set; } = DateTime.MinValue;
        public DateTime due_date_ann { get; set; } = DateTime.MinValue;
        public string stat_mess { get; set; } = String.Empty;
        public string other { get; set; } = String.Empty;
    }
}
