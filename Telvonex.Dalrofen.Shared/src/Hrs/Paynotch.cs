/*
 * Holds one row of PUB.paynotch: a decimal notch, a no_dat_chg date, a no_id_chg string and an
 * integer car_val, each mapped to a quoted column name in Columns.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.paynotch", "hrs", Description = "Salary notches")]
    internal class Paynotch
    {
        public decimal notch { get; set; }
        public DateTime no_dat_chg { get; set; } = DateTime.MinValue;
        public string no_id_chg { get; set; } = string.Empty;
        /// <summary>
        /// car_val is an int here, while the car_val in Paymva is a decimal.
        /// </summary>
        public int car_val { get; set; }

        internal static class Columns
        {
            public const string notch = "\"notch\"";
            public const string no_dat_chg = "\"no-dat-chg\"";
            public const string no_id_chg = "\"no-id-chg\"";
            public const string car_val = "\"car-val\"";
        }
    }
}
