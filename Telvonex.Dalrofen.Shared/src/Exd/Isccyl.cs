/*
 * Holds one PUB.isccyl stock take master row that pairs a cycle number with a description, a date
 * and a completion flag, and uses Columns for the quoted names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Stock Take Masterfile
/// </summary>
[TableMetadata("PUB.isccyl", "exd", Description = "Stock Take Masterfile")]
internal class Isccyl
{
    public int stk_take_cycle { get; set; }
    public string descr { get; set; } = string.Empty;
    /// <summary>
    /// Reads as DateTime.MinValue until it is set.
    /// </summary>
    public DateTime stk_take_date { get; set; } = DateTime.MinValue;
    public bool complete { get; set; }

    internal static class Columns
    {
        public const string stk_take_cycle = "\"stk-take-cycle\"";
        public const string descr = "\"descr\"";
        public const string stk_take_date = "\"stk-take-date\"";
        public const string complete = "\"complete\"";
    }
}
