namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Allocations item codes per function for future (used in budget calc)
/// </summary>
[TableMetadata("PUB.payfnbud", "hrs", Description = "Allocations item codes per function for future (used in budget calc)")]
internal class Payfnbud
{
    #region Public Properties

    /// <summary>
    /// grad-nr
    /// </summary>
    public string grad_nr { get; set; } = string.Empty;

    /// <summary>
    /// item-code
    /// </summary>
    public int item_code { get; set; } = 0;

    /// <summary>
    /// function
    /// </summary>
    public int function { get; set; } = 0;

    /// <summary>
    /// bud-date
    /// </summary>
    public DateTime bud_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// vo-percent
    /// </summary>
    public decimal vo_percent { get; set; } = 0m;

    /// <summary>
    /// sequence
    /// </summary>
    public int sequence { get; set; } = 0;
    #endregion Public Properties

    #region Column Metadata

    /// <summary>
    /// Column names for PUB.payfnbud, quoted for SQL. This table shares grad-nr, item-code,
    /// function, vo-percent and sequence with Payfncd, and adds bud-date.
    /// </summary>
    internal static class Columns
    {
        public const string grad_nr = "\"grad-nr\"";
        public const string item_code = "\"item-code\"";
        /// <summary>
        /// function is an int column whose name is also an SQL keyword in some dialects. The
        /// quoting keeps it usable as a column name.
        /// </summary>
        public const string function = "\"function\"";
        public const string bud_date = "\"bud-date\"";
        /// <summary>
        /// vo_percent is decimal. Nothing in this record limits its range.
        /// </summary>
        public const string vo_percent = "\"vo-percent\"";
        public const string sequence = "\"sequence\"";
    }

    #endregion
}
