/*
 * Holds one row of PUB.paynmf: note text for an emp_code with eff_date, expiry_date and dat_chg
 * dates and an id_chg string, each mapped to a quoted column name in Columns.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.paynmf", "hrs", Description = "Notes Master File")]
    internal class Paynmf
    {
        public int emp_code { get; set; }
        public string note { get; set; } = string.Empty;
        /// <summary>
        /// No check here keeps expiry_date after eff_date; all three dates stay at
        /// DateTime.MinValue until assigned.
        /// </summary>
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public DateTime expiry_date { get; set; } = DateTime.MinValue;
        public DateTime dat_chg { get; set; } = DateTime.MinValue;
        public string id_chg { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string emp_code = "\"emp-code\"";
            public const string note = "\"note\"";
            public const string eff_date = "\"eff-date\"";
            public const string expiry_date = "\"expiry-date\"";
            public const string dat_chg = "\"dat-chg\"";
            public const string id_chg = "\"id-chg\"";
        }
    }
}
