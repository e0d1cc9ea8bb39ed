/*
 * Holds one row of PUB.paypark for an emp_code: a dept number, a location string, a prk_bay
 * number, a decimal prk_cost, and prk_val_date and prk_end_date. Columns gives each quoted column
 * name.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.paypark", "hrs", Description = "Parking Bays")]
    internal class Paypark
    {
        public int emp_code { get; set; }
        public DateTime prk_val_date { get; set; } = DateTime.MinValue;
        public int dept { get; set; }
        public string location { get; set; } = string.Empty;
        /// <summary>
        /// prk_end_date is not checked against prk_val_date; both stay at DateTime.MinValue until
        /// set.
        /// </summary>
        public DateTime prk_end_date { get; set; } = DateTime.MinValue;
        public decimal prk_cost { get; set; }
        public int prk_bay { get; set; }

        internal static class Columns
        {
            public const string emp_code = "\"emp-code\"";
            public const string prk_val_date = "\"prk-val-date\"";
            public const string dept = "\"dept\"";
            public const string location = "\"location\"";
            public const string prk_end_date = "\"prk-end-date\"";
            public const string prk_cost = "\"prk-cost\"";
            public const string prk_bay = "\"prk-bay\"";
        }
    }
}
