/*
 * Maps a row of PUB.payfpf in the hrs group onto an object with int cat and item_code, a decimal
 * std_amt and three strings, all starting at zero or empty rather than null. Columns holds the
 * quoted names in the same order as the properties.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Financial Profile
/// </summary>
[TableMetadata("PUB.payfpf", "hrs", Description = "Financial Profile")]
internal class Payfpf
{
    #region Public Properties

    /// <summary>
    /// cat
    /// </summary>
    public int cat { get; set; } = 0;

    /// <summary>
    /// item-code
    /// </summary>
    public int item_code { get; set; } = 0;

    /// <summary>
    /// description
    /// </summary>
    public string description { get; set; } = string.Empty;

    /// <summary>
    /// std-amt
    /// </summary>
    public decimal std_amt { get; set; } = 0m;

    /// <summary>
    /// po-sys
    /// </summary>
    public string po_sys { get; set; } = string.Empty;

    /// <summary>
    /// etype
    /// </summary>
    public string etype { get; set; } = string.Empty;
    #endregion Public Properties

    #region Column Metadata

    internal static class Columns
    {
        public const string cat = "\"cat\"";
        public const string item_code = "\"item-code\"";
        public const string description = "\"description\"";
        public const string std_amt = "\"std-amt\"";
        public const string po_sys = "\"po-sys\"";
        /// <summary>
        /// etype backs a string here, as it does in Payehist, so the two values compare without
        /// conversion.
        /// </summary>
        public const string etype = "\"etype\"";
    }

    #endregion
}
