/*
 * Maps PUB.csrhday rows, each a month and day with a description, a public flag and a company.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrhday", "hrs", Description = "csrhday. (Holds the dates for all public holidays)")]
internal class Csrhday
{
    /// <summary>
    /// Month and day form the marked key with no year field, so a row names a calendar day; 25
    /// December, for example, would be hday_month 12 and hday_day 25.
    /// </summary>
    public int hday_month { get; set; }
    public int hday_day { get; set; }
    public string hday_descr { get; set; } = string.Empty;
    public bool hday_public { get; set; }
    public int company { get; set; }

    internal static class Columns
    {
        // Primary Keys
        public const string hday_month = "\"hday-month\"";
        public const string hday_day = "\"hday-day\"";
        // Non-Primary Key Columns
        public const string hday_descr = "\"hday-descr\"";
        public const string hday_public = "\"hday-public\"";
        public const string company = "\"company\"";
    }
}
