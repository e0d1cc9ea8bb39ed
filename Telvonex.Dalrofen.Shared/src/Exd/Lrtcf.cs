/*
 * Holds one loan register batch header from PUB.lrtcf: batch number and date, two decimal totals
 * (batch_total and comp_total), a string status and company. Only values are carried; nothing here
 * compares the two totals or changes the status. Columns gives the quoted database names.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for lrtcf
    /// LR - Batch Header File For Capital Adjustment Transactions
    /// </summary>

    [TableMetadata("PUB.lrtcf", "exd", Description = "LR - Batch Header File For Capital Adjustment Tran")]

    internal class Lrtcf
    {
        /// <summary>
        /// Operator nominated batch number if nominated
        /// </summary>

        public int batch_no { get; set; }

        /// <summary>
        /// Batch accounts captured
        /// </summary>

        public decimal batch_total { get; set; }

        /// <summary>
        /// Batch G/L transactions
        /// </summary>

        public decimal comp_total { get; set; }

        /// <summary>
        /// Date captured
        /// </summary>

        public DateTime batch_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Batch promoted or unposted
        /// </summary>

        public string batch_status { get; set; } = string.Empty;

        /// <summary>
        /// Facilitated Company
        /// </summary>

        public int company { get; set; }

        /// <summary>
        /// Constants are quoted and hyphenated, for example "batch-total". batch_no and batch_date
        /// use the same spellings as in Isctcf.
        /// </summary>
        internal static class Columns
        {
            public const string batch_no = "\"batch-no\"";
            public const string batch_date = "\"batch-date\"";
            public const string batch_total = "\"batch-total\"";
            public const string comp_total = "\"comp-total\"";
            public const string batch_status = "\"batch-status\"";
            public const string company = "\"company\"";
        }
    }
}
