/*
 * Models the PUB.ruleatf table. TableMetadata carries the table name and the "hrs" tag, Columns
 * holds each column's name as the table spells it, and the properties give one typed value per
 * column. Every constant in Columns has a property of the same name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.ruleatf", "hrs",
     Description = "Helpdesk Rule Action Masterfile")]
    internal class Ruleatf
    {
        /// <summary>
        /// Each constant includes its surrounding double quotes and keeps the table's hyphens. The
        /// matching property uses underscores because a C# identifier cannot contain a hyphen.
        /// </summary>
        internal static class Columns
        {
            public const string act_code = "\"act-code\"";
            public const string company = "\"company\"";
            public const string act_no = "\"act-no\"";
            public const string iss_no = "\"iss-no\"";
            public const string act_controller = "\"act-controller\"";
            public const string act_control_type = "\"act-control-type\"";
            public const string act_est_cost = "\"act-est-cost\"";
            public const string seq_no = "\"seq-no\"";
            public const string act_gis_latitude = "\"act-gis-latitude\"";
            public const string act_gis_longitude = "\"act-gis-longitude\"";
            public const string act_duration = "\"act-duration\"";
            public const string act_product_code = "\"act-product-code\"";
            public const string act_meter_no = "\"act-meter-no\"";
        }
        public string act_code { get; set; } = string.Empty;
        public int company { get; set; }
        public int act_no { get; set; }
        public int iss_no { get; set; }
        public string act_controller { get; set; } = string.Empty;
        public string act_control_type { get; set; } = string.Empty;
        public decimal act_est_cost { get; set; }
        public int seq_no { get; set; }
        /// <summary>
        /// Latitude and longitude are decimals, so they keep their exact decimal digits rather than
        /// a binary floating-point approximation.
        /// </summary>
        public decimal act_gis_latitude { get; set; }
        public decimal act_gis_longitude { get; set; }
        public decimal act_duration { get; set; }
        public decimal act_product_code { get; set; }
        public string act_meter_no { get; set; } = string.Empty;
    }
}
