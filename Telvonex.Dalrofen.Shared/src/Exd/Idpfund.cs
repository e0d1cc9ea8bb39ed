/*
 * Holds one row of the fund master table, keyed by company and fund numbers, with a description,
 * an sFund string and a balance year; Columns holds the quoted column names.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.idpfund", "exd", Description = "Fund. (Fund Masterfile)")]
internal class Idpfund
{
    /// <summary>
    /// Contains the company code.
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Fund
    /// </summary>
    public int fund { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    public string description { get; set; } = string.Empty;

    /// <summary>
    /// sFund is a string, unlike the integer fund above, and it defaults to empty.
    /// </summary>
    public string sFund { get; set; } = string.Empty;

    /// <summary>
    /// Bal Year
    /// </summary>
    public int bal_year { get; set; }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string fund = "\"fund\"";
        public const string description = "\"description\"";
        public const string bal_year = "\"bal-year\"";
        /// <summary>
        /// This column name keeps its mixed case and has no hyphen, while bal_year becomes
        /// bal-year.
        /// </summary>
        public const string sFund = "\"sFund\"";
    }
}
