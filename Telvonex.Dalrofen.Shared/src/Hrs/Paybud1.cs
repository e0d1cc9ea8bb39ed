using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Holds salary budget parameters for each item and budget type.
/// </summary>
[TableMetadata("PUB.paybud1", "hrs", Description = "Salary budget parameter file")]
internal class Paybud1
{
    /// <summary>
    /// Item code itemCode
    /// Paybud1/itemCode/item-code
    /// </summary>
    public int item_code { get; set; }

    /// <summary>
    /// Budget type type
    /// Paybud1/type/budget-type
    /// </summary>
    public string budget_type { get; set; } = string.Empty;

    /// <summary>
    /// Amount amount
    /// Paybud1/amount/amount
    /// </summary>
    public decimal amount { get; set; }

    /// <summary>
    /// Po sys poSystem
    /// Paybud1/poSystem/po-sys
    /// </summary>
    public string po_sys { get; set; } = string.Empty;
    /// <summary>
    /// Quoted names for the hyphenated columns.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Item-code is an int.
        /// </summary>
        public const string item_code = "\"item-code\"";
        /// <summary>
        /// Budget-type is a string.
        /// </summary>
        public const string budget_type = "\"budget-type\"";
        /// <summary>
        /// The amount is a decimal.
        /// </summary>
        public const string amount = "\"amount\"";
        /// <summary>
        /// Po-sys is a string.
        /// </summary>
        public const string po_sys = "\"po-sys\"";
    }
}
