/*
 * Maps a row of PUB.payfhfx in the hrs group onto an object with non-null defaults, including a
 * year held as a plain int and a dat_chg date beside an id_chg string. The nested Columns class
 * gives each column's quoted name in the same order as the properties, under the same identifiers,
 * with underscores where the columns have hyphens.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// FDF history adjustments file
/// </summary>
[TableMetadata("PUB.payfhfx", "hrs", Description = "FDF history adjustments file")]
internal class Payfhfx
{
    #region Public Properties

    /// <summary>
    /// pay-freq
    /// </summary>
    public string pay_freq { get; set; } = string.Empty;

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
    /// run-year
    /// </summary>
    public int run_year { get; set; } = 0;

    /// <summary>
    /// fhfx-amt
    /// </summary>
    public decimal fhfx_amt { get; set; } = 0m;

    /// <summary>
    /// id-chg
    /// </summary>
    public string id_chg { get; set; } = string.Empty;

    /// <summary>
    /// dat-chg
    /// </summary>
    public DateTime dat_chg { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Program
    /// </summary>
    public string Program { get; set; } = string.Empty;

    /// <summary>
    /// grad-nr
    /// </summary>
    public string grad_nr { get; set; } = string.Empty;
    #endregion Public Properties

    #region Column Metadata

    internal static class Columns
    {
        public const string pay_freq = "\"pay-freq\"";
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string @ref = "\"ref\"";
        /// <summary>
        /// Backs an int, not a DateTime, so an unset row reads as year 0 rather than
        /// DateTime.MinValue.
        /// </summary>
        public const string run_year = "\"run-year\"";
        public const string fhfx_amt = "\"fhfx-amt\"";
        public const string id_chg = "\"id-chg\"";
        public const string dat_chg = "\"dat-chg\"";
        /// <summary>
        /// Keeps the capital P inside the quotes, matching the property. Standard SQL compares
        /// delimited identifiers with their case.
        /// </summary>
        public const string Program = "\"Program\"";
        public const string grad_nr = "\"grad-nr\"";
    }

    #endregion
}
