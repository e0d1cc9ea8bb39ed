/*
 * Holds one row of the PUB.paybud3 table: a major and minor code pair with a decimal co_actual
 * amount, which the table metadata ties to the revised salary budget.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.paybud3", "hrs", Description = "This file keep the 6 months actual expenditure from Costing. It is used for the Revised Salary Budget.")]
internal class Paybud3
{
    /// <summary>
    /// Major itemType
    /// Paybud3/itemType/major
    /// </summary>
    public string major { get; set; } = string.Empty;

    /// <summary>
    /// Minor itemCategory
    /// Paybud3/itemCategory/minor
    /// </summary>
    public string minor { get; set; } = string.Empty;

    /// <summary>
    /// Co actual coActualAmount
    /// Paybud3/coActualAmount/co-actual
    /// </summary>
    public decimal co_actual { get; set; }
    /// <summary>
    /// Names keep the table's hyphenated form inside double quotes, so co_actual maps to
    /// "co-actual".
    /// </summary>
    internal static class Columns
    {
        public const string major = "\"major\"";
        public const string minor = "\"minor\"";
        public const string co_actual = "\"co-actual\"";
    }
}
