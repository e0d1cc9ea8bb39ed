/*
 * Maps PUB.csratf, one row per action event. An action code, start date and start time form the
 * marked key. Issue and action numbers, due and end moments, cost, duration, GIS position, meter
 * number and product code are plain columns. Each moment is split into a DateTime date and a
 * string time, and nothing in this class combines the two.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csratf", "hrs", Description = "Action Transaction File")]
internal class Csratf
{
    public string act_code { get; set; } = string.Empty;
    /// <summary>
    /// Start date and start time are separate fields, and both are in the key, so two rows with the
    /// same action code can begin on one date at different times.
    /// </summary>
    public DateTime act_st_date { get; set; } = DateTime.MinValue;
    public string act_st_time { get; set; } = string.Empty;
    public string pass_code { get; set; } = string.Empty;
    public DateTime eff_date { get; set; } = DateTime.MinValue;
    public int company { get; set; }
    public int act_no { get; set; }
    public int iss_no { get; set; }
    public DateTime act_due_date { get; set; } = DateTime.MinValue;
    public string act_due_time { get; set; } = string.Empty;
    public string act_controller { get; set; } = string.Empty;
    public string act_control_type { get; set; } = string.Empty;
    /// <summary>
    /// complete starts false, and act_end_date and act_end_time keep their initial values until
    /// something assigns them.
    /// </summary>
    public bool complete { get; set; }
    public DateTime act_end_date { get; set; } = DateTime.MinValue;
    public string act_end_time { get; set; } = string.Empty;
    public decimal act_est_cost { get; set; }
    public int seq_no { get; set; }
    public string act_note { get; set; } = string.Empty;
    public decimal act_duration { get; set; }
    /// <summary>
    /// Longitude and latitude are decimal rather than double, so the stored base-ten digits
    /// round-trip without binary rounding.
    /// </summary>
    public decimal act_gis_longitude { get; set; }
    public string act_meter_no { get; set; } = string.Empty;
    public decimal act_product_code { get; set; }
    public decimal act_gis_latitude { get; set; }

    internal static class Columns
    {
        // Primary Keys
        public const string act_code = "\"act-code\"";
        public const string act_st_date = "\"act-st-date\"";
        public const string act_st_time = "\"act-st-time\"";
        // Non-Primary Key Columns
        public const string company = "\"company\"";
        public const string act_no = "\"act-no\"";
        public const string iss_no = "\"iss-no\"";
        public const string act_due_date = "\"act-due-date\"";
        public const string act_due_time = "\"act-due-time\"";
        public const string act_controller = "\"act-controller\"";
        public const string act_control_type = "\"act-control-type\"";
        public const string complete = "\"complete\"";
        public const string act_end_date = "\"act-end-date\"";
        public const string act_end_time = "\"act-end-time\"";
        public const string act_est_cost = "\"act-est-cost\"";
        public const string seq_no = "\"seq-no\"";
        public const string act_note = "\"act-note\"";
        public const string act_duration = "\"act-duration\"";
        public const string act_gis_longitude = "\"act-gis-longitude\"";
        public const string act_meter_no = "\"act-meter-no\"";
        public const string act_product_code = "\"act-product-code\"";
        public const string act_gis_latitude = "\"act-gis-latitude\"";
        /// <summary>
        /// pass_code and eff_date sit after the other non-key columns here but in the middle of the
        /// properties above; neither is in the marked key.
        /// </summary>
        public const string pass_code = "\"pass-code\"";
        public const string eff_date = "\"eff-date\"";
    }
}
