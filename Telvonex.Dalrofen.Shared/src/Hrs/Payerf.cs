/*
 * Maps a row of PUB.payerf in the hrs group onto an object: two int codes, a string reached
 * through @ref because ref is a C# keyword, and a decimal factor. All start at zero or empty.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Retirement Factor file
/// </summary>
[TableMetadata("PUB.payerf", "hrs", Description = "Retirement Factor file")]
internal class Payerf
{
    #region Public Properties

    /// <summary>
    /// emp-code
    /// </summary>
    public int emp_code { get; set; } = 0;

    /// <summary>
    /// item-code
    /// </summary>
    public int item_code { get; set; } = 0;

    /// <summary>
    /// ref
    /// </summary>
    public string @ref { get; set; } = string.Empty;

    /// <summary>
    /// factor
    /// </summary>
    public decimal factor { get; set; } = 0m;
    #endregion Public Properties

    #region Column Metadata

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string @ref = "\"ref\"";
        /// <summary>
        /// The factor property is decimal, so fractional factors are held exactly in base ten.
        /// </summary>
        public const string factor = "\"factor\"";
    }

    #endregion
}
