/*
 * Maps one row of PUB.debpmf to settable properties and has no logic of its own. The key is
 * property plus company, although company is declared partway down the list. Cost, area, rates and
 * valuation figures are all decimal, while type, tenure, status and rating are ints. The nested
 * Columns class supplies each column name already double-quoted and hyphenated for use in SQL
 * text.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.debpmf", "inc", Description = "Property Master File")]
    internal class Debpmf
    {
        /// <summary>
        /// property is one half of the key; the other half is company further down, so only the two
        /// together identify a row.
        /// </summary>
        public int property { get; set; } // int, primary key
        public string pmf_descr { get; set; } = string.Empty; // varchar size: 35
        public int pmf_erf { get; set; } // int
        public string pmf_address { get; set; } = string.Empty; // varchar size: 50
        public string property_flag { get; set; } = string.Empty; // varchar size: 1
        /// <summary>
        /// disp_date, disp_reason and amt_realised are separate fields. Nothing here links them or
        /// requires the other two when disp_date is set.
        /// </summary>
        public DateTime disp_date { get; set; } = DateTime.MinValue; // date
        public int prop_type { get; set; } // int
        public decimal pmf_valuation { get; set; } // decimal
        public decimal pmf_land_cost { get; set; } // decimal
        public decimal pmf_bldg_cost { get; set; } // decimal
        public decimal pmf_cap_improv { get; set; } // decimal
        public decimal pmf_rental { get; set; } // decimal
        /// <summary>
        /// pmf_cost_per_sq is a stored value, not one derived from other fields, so setting
        /// pmf_sq_meters or a cost does not update it.
        /// </summary>
        public decimal pmf_sq_meters { get; set; } // decimal
        public decimal pmf_cost_per_sq { get; set; } // decimal
        /// <summary>
        /// This is the second key column. Because it sits among unrelated fields, code that builds
        /// a key must take care to include it.
        /// </summary>
        public int company { get; set; } // int, primary key
        public DateTime pmf_acq_date { get; set; } = DateTime.MinValue; // date
        public string disp_reason { get; set; } = string.Empty; // varchar size: 20
        public decimal amt_realised { get; set; } // decimal
        public decimal pmf_insured_value { get; set; } // decimal
        /// <summary>
        /// pmf_land_ha is its own decimal column, separate from pmf_sq_meters above.
        /// </summary>
        public decimal pmf_land_ha { get; set; } // decimal
        /// <summary>
        /// The current and previous values of rates and sewerage sit in four separate decimal
        /// fields, and this class does not move current values into previous.
        /// </summary>
        public decimal pmf_rates_current { get; set; } // decimal
        public decimal pmf_rates_previous { get; set; } // decimal
        public decimal pmf_sewerage_current { get; set; } // decimal
        public decimal pmf_sewerage_previous { get; set; } // decimal
        public decimal pmf_cost_sqm_market { get; set; } // decimal
        public int pmf_tenure { get; set; } // int
        public int pmf_bldg_status { get; set; } // int
        public string pmf_title_refno { get; set; } = string.Empty; // varchar size: 30
        /// <summary>
        /// A boolean flag whose value on a new instance is false.
        /// </summary>
        public bool pmf_lease_agree { get; set; } // logical
        public decimal pmf_revaluation_reserve { get; set; } // decimal
        public decimal pmf_book_value { get; set; } // decimal
        public int pmf_rating { get; set; } // int
        public string pmf_comments { get; set; } = string.Empty; // varchar size: 50
        public string pmf_area { get; set; } = string.Empty; // varchar size: 20
        /// <summary>
        /// pmf_esc_mm is a plain int with no range check.
        /// </summary>
        public int pmf_esc_mm { get; set; } // int

        public Debpmf()
        { }

        internal static class Columns
        {
            /// <summary>
            /// Each literal wraps the name in double quotes, so the hyphens are read as part of one
            /// identifier.
            /// </summary>
            public const string property = "\"property\"";
            public const string pmf_descr = "\"pmf-descr\"";
            public const string pmf_erf = "\"pmf-erf\"";
            public const string pmf_address = "\"pmf-address\"";
            public const string property_flag = "\"property-flag\"";
            public const string disp_date = "\"disp-date\"";
            public const string prop_type = "\"prop-type\"";
            public const string pmf_valuation = "\"pmf-valuation\"";
            public const string pmf_land_cost = "\"pmf-land-cost\"";
            public const string pmf_bldg_cost = "\"pmf-bldg-cost\"";
            public const string pmf_cap_improv = "\"pmf-cap-improv\"";
            public const string pmf_rental = "\"pmf-rental\"";
            public const string pmf_sq_meters = "\"pmf-sq-meters\"";
            public const string pmf_cost_per_sq = "\"pmf-cost-per-sq\"";
            public const string company = "\"company\"";
            public const string pmf_acq_date = "\"pmf-acq-date\"";
            public const string disp_reason = "\"disp-reason\"";
            public const string amt_realised = "\"amt-realised\"";
            public const string pmf_insured_value = "\"pmf-insured-value\"";
            public const string pmf_land_ha = "\"pmf-land-ha\"";
            public const string pmf_rates_current = "\"pmf-rates-current\"";
            public const string pmf_rates_previous = "\"pmf-rates-previous\"";
            public const string pmf_sewerage_current = "\"pmf-sewerage-current\"";
            public const string pmf_sewerage_previous = "\"pmf-sewerage-previous\"";
            public const string pmf_cost_sqm_market = "\"pmf-cost-sqm-market\"";
            public const string pmf_tenure = "\"pmf-tenure\"";
            public const string pmf_bldg_status = "\"pmf-bldg-status\"";
            public const string pmf_title_refno = "\"pmf-title-refno\"";
            public const string pmf_lease_agree = "\"pmf-lease-agree\"";
            public const string pmf_revaluation_reserve = "\"pmf-revaluation-reserve\"";
            public const string pmf_book_value = "\"pmf-book-value\"";
            public const string pmf_rating = "\"pmf-rating\"";
            public const string pmf_comments = "\"pmf-comments\"";
            public const string pmf_area = "\"pmf-area\"";
            public const string pmf_esc_mm = "\"pmf-esc-mm\"";
        }
    }
}
