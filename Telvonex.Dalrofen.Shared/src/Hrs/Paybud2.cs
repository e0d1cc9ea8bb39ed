using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Holds a budget line for each grade, item and budget year.
/// </summary>
[TableMetadata("PUB.paybud2", "hrs", Description = "Budget file")]
internal class Paybud2
{
    /// <summary>
    /// Grad nr gradeNro
    /// Paybud2/gradeNro/grad-nr
    /// </summary>
    public string grad_nr { get; set; } = string.Empty;

    /// <summary>
    /// Item code itemCode
    /// Paybud2/itemCode/item-code
    /// </summary>
    public int item_code { get; set; }

    /// <summary>
    /// Major itemType
    /// Paybud2/itemType/major
    /// </summary>
    public string major { get; set; } = string.Empty;

    /// <summary>
    /// Minor itemCategory
    /// Paybud2/itemCategory/minor
    /// </summary>
    public string minor { get; set; } = string.Empty;

    /// <summary>
    /// Budget amt budgetAmount
    /// Paybud2/budgetAmount/budget-amt
    /// </summary>
    public decimal budget_amt { get; set; }

    /// <summary>
    /// Name name
    /// Paybud2/name/name
    /// </summary>
    public string name { get; set; } = string.Empty;

    /// <summary>
    /// Percent percentage
    /// Paybud2/percentage/percent
    /// </summary>
    public decimal percent { get; set; }

    /// <summary>
    /// Byear budgetYear
    /// Paybud2/budgetYear/byear
    /// </summary>
    public int byear { get; set; }

    /// <summary>
    /// Gl acct glAccount
    /// Paybud2/glAccount/gl-acct
    /// </summary>
    public string gl_acct { get; set; } = string.Empty;
    /// <summary>
    /// Quoted names for the hyphenated columns.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Grad-nr is a string.
        /// </summary>
        public const string grad_nr = "\"grad-nr\"";
        /// <summary>
        /// Item-code is an int.
        /// </summary>
        public const string item_code = "\"item-code\"";
        /// <summary>
        /// Major and minor are strings.
        /// </summary>
        public const string major = "\"major\"";
        /// <summary>
        /// Minor is a string.
        /// </summary>
        public const string minor = "\"minor\"";
        /// <summary>
        /// Budget-amt is a decimal.
        /// </summary>
        public const string budget_amt = "\"budget-amt\"";
        /// <summary>
        /// Name is a string.
        /// </summary>
        public const string name = "\"name\"";
        /// <summary>
        /// Percent is a decimal.
        /// </summary>
        public const string percent = "\"percent\"";
        /// <summary>
        /// Byear is an int.
        /// </summary>
        public const string byear = "\"byear\"";
        /// <summary>
        /// Gl-acct is a string.
        /// </summary>
        public const string gl_acct = "\"gl-acct\"";
    }
}
