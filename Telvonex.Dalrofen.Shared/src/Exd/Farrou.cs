/*
 * Maps one row of PUB.farrou, a route record with integer identifiers and counts, string status,
 * description and reader fields, and two read dates.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farrou", "exd", Description = "Asset Route master. (Route Master)")]
internal class Farrou
{
    public int route_no { get; set; }
    public string route_status { get; set; } = string.Empty;
    /// <summary>
    /// Both read dates are non-nullable DateTime, so a route without a reading still holds some
    /// stored date or DateTime.MinValue.
    /// </summary>
    public DateTime last_read_date { get; set; }
    public int mobile_id { get; set; }
    public DateTime next_read_date { get; set; }
    public int number_of_items { get; set; }
    public int route_id { get; set; }
    public string route_desc { get; set; } = string.Empty;
    /// <summary>
    /// reader is a string, as is Farrdr.readercode.
    /// </summary>
    public string reader { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string route_no = "\"route-no\"";
        public const string route_status = "\"route-status\"";
        public const string last_read_date = "\"last-read-date\"";
        public const string mobile_id = "\"mobile-id\"";
        public const string next_read_date = "\"next-read-date\"";
        public const string number_of_items = "\"number-of-items\"";
        public const string route_id = "\"route-id\"";
        public const string route_desc = "\"route-desc\"";
        public const string reader = "\"reader\"";
    }
}
