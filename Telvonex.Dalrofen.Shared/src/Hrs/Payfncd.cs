namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Allocations and item codes per function
/// </summary>
[TableMetadata("PUB.payfncd", "hrs", Description = "Allocations and item codes per function")]
internal class Payfncd
{
    #region Public Properties

    /// <summary>
    /// function
    /// </summary>
    public int function { get; set; } = 0;

    /// <summary>
    /// grad-nr
    /// </summary>
    public string grad_nr { get; set; } = string.Empty;

    /// <summary>
    /// vo-percent
    /// </summary>
    public decimal vo_percent { get; set; } = 0m;

    /// <summary>
    /// vo-dat-chg
    /// </summary>
    public DateTime vo_dat_chg { get; set; } = DateTime.MinValue;

    /// <summary>
    /// vo-id-chg
    /// </summary>
    public string vo_id_chg { get; set; } = string.Empty;

    /// <summary>
    /// item-code
    /// </summary>
    public int item_code { get; set; } = 0;

    /// <summary>
    /// sequence
    /// </summary>
    public int sequence { get; set; } = 0;
    #endregion Public Properties

    #region Column Metadata

    /// <summary>
    /// Column names for PUB.payfncd, quoted for SQL. This table carries vo-dat-chg and vo-id-chg in
    /// place of the bud-date that Payfnbud has.
    /// </summary>
    internal static class Columns
    {
        public const string function = "\"function\"";
        public const string grad_nr = "\"grad-nr\"";
        public const string vo_percent = "\"vo-percent\"";
        /// <summary>
        /// vo_dat_chg defaults to DateTime.MinValue and vo_id_chg to string.Empty when they are
        /// unset.
        /// </summary>
        public const string vo_dat_chg = "\"vo-dat-chg\"";
        public const string vo_id_chg = "\"vo-id-chg\"";
        public const string item_code = "\"item-code\"";
        public const string sequence = "\"sequence\"";
    }

    #endregion
}
