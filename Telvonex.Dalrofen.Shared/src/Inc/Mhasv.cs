/*
 * Represents one security item recorded against an application number in PUB.mhasv. Each item has
 * a code, description, type, value, valuation date, a date and int stamp, and user_id. Columns
 * gives each quoted column name.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.mhasv", "inc", Description = "Securities and Values")]
internal class Mhasv
{
    public int item_code { get; set; }
    public int appl_num { get; set; }
    public string descr { get; set; } = string.Empty;
    public string item_type { get; set; } = string.Empty;
    /// <summary>
    /// item_value is decimal and date_valued starts at DateTime.MinValue, so an item never valued
    /// reads as zero at the earliest possible date.
    /// </summary>
    public decimal item_value { get; set; }
    public DateTime date_valued { get; set; } = DateTime.MinValue;
    public DateTime date_stamp { get; set; } = DateTime.MinValue;
    public int time_stamp { get; set; }
    public string user_id { get; set; } = string.Empty;
    public int crit_num { get; set; }

    internal static class Columns
    {
        public const string item_code = @"""item-code""";
        public const string appl_num = @"""appl-num""";
        public const string descr = @"""descr""";
        public const string item_type = @"""item-type""";
        public const string item_value = @"""item-value""";
        public const string date_valued = @"""date-valued""";
        public const string date_stamp = @"""date-stamp""";
        public const string time_stamp = @"""time-stamp""";
        public const string user_id = @"""user-id""";
        public const string crit_num = @"""crit-num""";
    }
}
