/*
 * Maps PUB.paystf rows: an int tariff and the decimal weekdays, saturday, sunday and public
 * values, all defaulting to 0.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// standby tariff file
/// </summary>
[TableMetadata("PUB.paystf", schema: "hrs", Description = "standby tariff file")]
internal class Paystf
{
    public int tariff { get; set; } = 0;

    public decimal weekdays { get; set; } = 0;

    public decimal saturday { get; set; } = 0;

    public decimal sunday { get; set; } = 0;

    public decimal @public { get; set; } = 0;

    internal static class Columns
    {
        public const string tariff = "\"tariff\"";
        public const string weekdays = "\"weekdays\"";
        public const string saturday = "\"saturday\"";
        public const string sunday = "\"sunday\"";
        public const string @public = "\"public\"";
    }
}
