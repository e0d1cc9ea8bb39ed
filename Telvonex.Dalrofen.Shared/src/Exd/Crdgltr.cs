/*
 * Maps a row of PUB.crdgltr: an amount with a description, reference, date, string account, period
 * and company. It also carries a set of string coding fields (nproject, region, ncosting, fund,
 * function, nfunction, nitem) and three currency fields. Strings start as string.Empty and tr_date
 * as DateTime.MinValue.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.crdgltr", "exd", Description = "Creditors General Ledger Transactions. (Creditors Output Transaction To General Ledger)")]
internal class Crdgltr
{
    public decimal amount { get; set; }

    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// The @ prefix lets the C# keyword ref be used as a property name; the column constant uses
    /// the same form.
    /// </summary>
    public string @ref { get; set; } = string.Empty;

    public DateTime tr_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// account is a string here, unlike the int account on Crddcf or Crdgdcf.
    /// </summary>
    public string account { get; set; } = string.Empty;

    public int period { get; set; }

    public int company { get; set; }

    /// <summary>
    /// The coding fields are free strings with no format check in this class.
    /// </summary>
    public string nproject { get; set; } = string.Empty;

    public string region { get; set; } = string.Empty;

    public string ncosting { get; set; } = string.Empty;

    public string fund { get; set; } = string.Empty;

    public string function { get; set; } = string.Empty;

    public string nfunction { get; set; } = string.Empty;

    public string nitem { get; set; } = string.Empty;

    public string curr_code { get; set; } = string.Empty;

    public decimal xchg_rate { get; set; }

    /// <summary>
    /// curr_amount and xchg_rate are separate decimals, and curr_amount is not computed from amount
    /// here.
    /// </summary>
    public decimal curr_amount { get; set; }

    #region Column name constants
    internal static class Columns
    {
        public const string amount = "\"amount\"";
        public const string descrip = "\"descrip\"";
        public const string @ref = "\"ref\"";
        public const string tr_date = "\"tr-date\"";
        public const string account = "\"account\"";
        public const string period = "\"period\"";
        public const string company = "\"company\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string fund = "\"fund\"";
        public const string function = "\"function\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        /// <summary>
        /// As in Crddcf, the three currency columns keep underscores rather than hyphens.
        /// </summary>
        public const string curr_code = "\"curr_code\"";
        public const string xchg_rate = "\"xchg_rate\"";
        public const string curr_amount = "\"curr_amount\"";
    }
    #endregion
}
