using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Holds the notch level for each budget year and grade.
/// </summary>
[TableMetadata("PUB.paybnf", "hrs", Description = "Budget Notch")]
internal class Paybnf
{
    /// <summary>
    /// Budget year byear
    /// Paybnf/byear/byear
    /// </summary>
    public int byear { get; set; }

    /// <summary>
    /// Grad nr gradeNro
    /// Paybnf/gradeNro/grad-nr
    /// </summary>
    public string grad_nr { get; set; } = string.Empty;

    /// <summary>
    /// Notch level level
    /// Paybnf/level/notch-level
    /// </summary>
    public int notch_level { get; set; }
    /// <summary>
    /// Quoted names for the hyphenated columns.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Byear is an int.
        /// </summary>
        public const string byear = "\"byear\"";
        /// <summary>
        /// Grad-nr is a string.
        /// </summary>
        public const string grad_nr = "\"grad-nr\"";
        /// <summary>
        /// Notch-level is an int.
        /// </summary>
        public const string notch_level = "\"notch-level\"";
    }
}
