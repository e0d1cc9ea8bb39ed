/*
 * Maps PUB.paysbd rows. They hold an employee code, the sb_from and sb_to dates, a decimal
 * sb_days, an entry date, a remark and an item code. They also hold decimal weekdays, saturday,
 * sunday and public values, a ref string and prev_calc. Defaults are zero, empty or
 * DateTime.MinValue, and each field is a plain stored value.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Standby Days
/// </summary>
[TableMetadata("PUB.paysbd", schema: "hrs", Description = "Standby Days")]
internal class Paysbd
{
    public int emp_code { get; set; } = 0;

    public DateTime sb_from { get; set; } = DateTime.MinValue;

    public DateTime sb_to { get; set; } = DateTime.MinValue;

    public decimal sb_days { get; set; } = 0;

    public DateTime sb_dat_inp { get; set; } = DateTime.MinValue;

    public string sb_remark { get; set; } = string.Empty;

    public int item_code { get; set; } = 0;

    public decimal weekdays { get; set; } = 0;

    public decimal sunday { get; set; } = 0;

    public decimal saturday { get; set; } = 0;

    public decimal @public { get; set; } = 0;

    public string @ref { get; set; } = string.Empty;

    public decimal prev_calc { get; set; } = 0;

    /// <summary>
    /// Each constant carries its own double quotes, so it can be placed into SQL text as written.
    /// </summary>
    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string sb_from = "\"sb-from\"";
        public const string sb_to = "\"sb-to\"";
        public const string sb_days = "\"sb-days\"";
        public const string sb_dat_inp = "\"sb-dat-inp\"";
        public const string sb_remark = "\"sb-remark\"";
        public const string item_code = "\"item-code\"";
        public const string weekdays = "\"weekdays\"";
        public const string sunday = "\"sunday\"";
        public const string saturday = "\"saturday\"";
        public const string @public = "\"public\"";
        public const string @ref = "\"ref\"";
        public const string prev_calc = "\"prev-calc\"";
    }
}
