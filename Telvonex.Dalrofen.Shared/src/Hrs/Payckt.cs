/*
 * Pairs an integer clock station with its description. The property and its column keep a capital
 * D, and the double quotes preserve that case, since SQL treats a quoted identifier's case as
 * significant.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Clock station
/// </summary>
[TableMetadata("PUB.payckt", "hrs", Description = "Clock station")]
internal class Payckt
{
    public int clock_station { get; set; }

    /// <summary>INIT description var x(20)</summary>
    public string Description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string clock_station = "\"clock-station\"";
        public const string Description = "\"Description\"";
    }
}
