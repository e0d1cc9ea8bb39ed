namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Interest Factor. (Table containing all mortgage interest rates with its factor)
/// </summary>
[TableMetadata("PUB.payfac", "hrs", Description = "Interest Factor. (Table containing all mortgage interest rates with its factor)")]
internal class Payfac
{
    #region Public Properties

    /// <summary>
    /// interest
    /// </summary>
    public decimal interest { get; set; } = 0m;

    /// <summary>
    /// factor
    /// </summary>
    public decimal factor { get; set; } = 0m;

    /// <summary>
    /// capt-code
    /// </summary>
    public string capt_code { get; set; } = string.Empty;

    /// <summary>
    /// capt-date
    /// </summary>
    public DateTime capt_date { get; set; } = DateTime.MinValue;

    #endregion Public Properties

    #region Column Metadata

    /// <summary>
    /// Column names for PUB.payfac, quoted for use in SQL text. interest and factor are both
    /// decimal, which keeps rates exact rather than approximated in binary.
    /// </summary>
    internal static class Columns
    {
        public const string interest = "\"interest\"";
        public const string factor = "\"factor\"";
        /// <summary>
        /// capt_code and capt_date are stored with each rate. capt_date defaults to
        /// DateTime.MinValue when it is not set, so that value means no date was given.
        /// </summary>
        public const string capt_code = "\"capt-code\"";
        public const string capt_date = "\"capt-date\"";
    }

    #endregion
}
