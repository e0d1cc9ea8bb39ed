/*
 * Maps one PUB.mhtcf row: a batch header with its number, two totals, status, period, date, type,
 * description, company and signon. It carries data only. Columns gives the quoted database name
 * for each property.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Loan Batch Header. [Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.mhtcf", "inc", Description = "Loan Batch Header. (Batch Header Capture File)")]
    internal class Mhtcf
    {
        internal static class Columns
        {
            public const string batch_no = "\"batch-no\"";
            public const string batch_total = "\"batch-total\"";
            public const string comp_total = "\"comp-total\"";
            public const string batch_status = "\"batch-status\"";
            public const string acc_pd = "\"acc-pd\"";
            public const string batch_date = "\"batch-date\"";
            public const string batch_type = "\"batch-type\"";
            public const string descrip = "\"descrip\"";
            public const string company = "\"company\"";
            public const string signon = "\"signon\"";
        }
        public int    batch_no { get; set; }
        /// <summary>
        /// batch_total and comp_total are both decimal, so comparing them is exact, with no
        /// floating-point rounding.
        /// </summary>
        public decimal batch_total { get; set; }
        public decimal comp_total { get; set; }
        /// <summary>
        /// batch_status is free text, not an enum, so any value read from the table is kept as
        /// given.
        /// </summary>
        public string batch_status { get; set; } = String.Empty;
        public int    acc_pd { get; set; }
        public DateTime batch_date { get; set; } = DateTime.MinValue;
        public int    batch_type { get; set; }
        public string descrip { get; set; } = String.Empty;
        public int    company { get; set; }
        public string signon { get; set; } = String.Empty;
    }
}
