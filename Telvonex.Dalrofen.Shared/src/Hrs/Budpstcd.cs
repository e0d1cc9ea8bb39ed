/*
 * Holds one row of PUB.budpstcd with a budget year and grad_nr, an item code, and decimal
 * year-to-date and standard amounts, plus quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.budpstcd", "hrs", Description = "budget table for paypstcd")]
internal class Budpstcd
{
    public int byear { get; set; }
    public string grad_nr { get; set; } = string.Empty;
    public int item_code { get; set; }
    public decimal ytd_amt { get; set; }
    public decimal std_amt { get; set; }
    /// <summary>
    /// The @ prefix lets the C# keyword ref serve as a property name; the column it maps to is
    /// plain "ref", as Columns shows.
    /// </summary>
    public string @ref { get; set; } = string.Empty;


    internal static class Columns
    {
        public const string byear = "\"byear\"";
        public const string grad_nr = "\"grad-nr\"";
        public const string item_code = "\"item-code\"";
        public const string ytd_amt = "\"ytd-amt\"";
        public const string std_amt = "\"std-amt\"";
        public const string @ref = "\"ref\"";
    }
}
