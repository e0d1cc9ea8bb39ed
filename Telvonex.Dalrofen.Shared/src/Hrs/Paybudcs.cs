using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Holds the allocation percentages for each grade and item used in the budget calculation.
/// </summary>
[TableMetadata("PUB.paybudcs", "hrs", Description = "Allocations per employee for budget calc")]
internal class Paybudcs
{
    /// <summary>
    /// Grad nr gradeNro
    /// Paybudcs/gradeNro/grad-nr
    /// </summary>
    public string grad_nr { get; set; } = string.Empty;

    /// <summary>
    /// Item code itemCode
    /// Paybudcs/itemCode/item-code
    /// </summary>
    public int item_code { get; set; }

    /// <summary>
    /// Gl suffix suffix
    /// Paybudcs/suffix/gl-suffix
    /// </summary>
    public string gl_suffix { get; set; } = string.Empty;

    /// <summary>
    /// Percent percentage
    /// Paybudcs/percentage/percent
    /// </summary>
    public decimal percent { get; set; }

    /// <summary>
    /// Function function
    /// Paybudcs/func/function
    /// </summary>
    public int function { get; set; }
    /// <summary>
    /// Quoted names; the order differs from the properties.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Gl-suffix is a string.
        /// </summary>
        public const string gl_suffix = "\"gl-suffix\"";
        /// <summary>
        /// Percent is a decimal.
        /// </summary>
        public const string percent = "\"percent\"";
        /// <summary>
        /// Grad-nr is a string.
        /// </summary>
        public const string grad_nr = "\"grad-nr\"";
        /// <summary>
        /// Item-code is an int.
        /// </summary>
        public const string item_code = "\"item-code\"";
        /// <summary>
        /// Function is an int.
        /// </summary>
        public const string function = "\"function\"";
    }
}
