/*
 * Maps a row of PUB.payepf in the hrs group onto an object with non-null defaults, whose property
 * names turn the columns' hyphens into underscores. The ref column is reached through @ref,
 * because ref is a C# keyword and the @ prefix lets it serve as an identifier.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Electronic Payment File
/// </summary>
[TableMetadata("PUB.payepf", "hrs", Description = "Electronic Payment File")]
internal class Payepf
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
    /// payee
    /// </summary>
    public string payee { get; set; } = string.Empty;

    /// <summary>
    /// bank-code
    /// </summary>
    public int bank_code { get; set; } = 0;

    /// <summary>
    /// bank-acc
    /// </summary>
    public string bank_acc { get; set; } = string.Empty;

    /// <summary>
    /// acc-type
    /// </summary>
    public int acc_type { get; set; } = 0;
    #endregion Public Properties

    #region Column Metadata

    /// <summary>
    /// The quoted names follow the property order. acc-type here backs an int, unlike the string
    /// acc_type of Payehist, so a value moved between them needs conversion.
    /// </summary>
    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string @ref = "\"ref\"";
        public const string payee = "\"payee\"";
        public const string bank_code = "\"bank-code\"";
        public const string bank_acc = "\"bank-acc\"";
        public const string acc_type = "\"acc-type\"";
    }

    #endregion
}
