/*
 * Holds one row of the PUB.munrou route table as plain properties with no parsing or logic. Dates
 * that are never set stay DateTime.MinValue, and strings stay empty. The class and its Columns
 * constants are internal, so only code in this assembly can use them.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.munrou", "inc", Description = "Route master. (Route Master)")]
internal class Munrou
{
    public int route_no { get; set; }
    public string route_status { get; set; } = string.Empty;
    public DateTime last_read_date { get; set; } = DateTime.MinValue;
    public int mobile_id { get; set; }
    public DateTime next_read_date { get; set; } = DateTime.MinValue;
    public int number_of_meters { get; set; }
    public int normal_read_day { get; set; }
    public int route_id { get; set; }
    public string reader { get; set; } = string.Empty;
    public string route_desc { get; set; } = string.Empty;

    /// <summary>
    /// Quoted column names; each comes from its property by replacing underscores with hyphens.
    /// </summary>
    internal static class Columns
    {
        public const string route_no = "\"route-no\"";
        public const string route_status = "\"route-status\"";
        public const string last_read_date = "\"last-read-date\"";
        public const string mobile_id = "\"mobile-id\"";
        public const string next_read_date = "\"next-read-date\"";
        public const string number_of_meters = "\"number-of-meters\"";
        public const string normal_read_day = "\"normal-read-day\"";
        public const string route_id = "\"route-id\"";
        public const string reader = "\"reader\"";
        public const string route_desc = "\"route-desc\"";
    }
}
