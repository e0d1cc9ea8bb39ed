/*
 * Maps one row of the PUB.prorate table, holding a currency code with its description, a decimal
 * rate, an in-use flag and a rate date. Columns gives the quoted SQL column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.prorate", "promun", Description = "Promun rates")]
internal class Prorate
{
    public string cur_code { get; set; } = string.Empty;

    /*  Promun rates  */
    public string description { get; set; } = string.Empty;

    /// <summary>
    /// Decimal keeps the rate exact in base ten, with no binary rounding.
    /// </summary>
    public decimal rate { get; set; }

    /*  Rate  */
    public bool in_use { get; set; }

    /*  Flag, to signal the currency is being
                                          used, and prevent currency being deleted.   */
    public DateTime rate_date { get; set; } = DateTime.MinValue;


    internal static class Columns
    {
        public const string cur_code = "\"cur-code\"";
        public const string description = "\"description\"";
        public const string rate = "\"rate\"";
        public const string in_use = "\"in-use\"";
        public const string rate_date = "\"rate-date\"";
    }
}
