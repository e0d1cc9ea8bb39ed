/*
 * Maps a row of PUB.crdlookup that carries a name, contact details, category strings and order
 * statistics. The order statistics are a total amount and count, plus an int count and a decimal
 * total for each of seven order-type letters. The class only holds values, so the totals are not
 * summed from the per-type pairs here.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.crdlookup", "exd", Description = "creditos lookup table. (temporary creditos lookup table used by PromunFX)")]
internal class Crdlookup
{
    /// <summary>
    /// tty is a plain string with no format check in this class.
    /// </summary>
    public string tty { get; set; } = string.Empty;

    public int account { get; set; }

    public string name { get; set; } = string.Empty;

    public string category { get; set; } = string.Empty;

    public string coreFunction { get; set; } = string.Empty;

    public string taxClearance { get; set; } = string.Empty;

    public string address { get; set; } = string.Empty;

    public string phone { get; set; } = string.Empty;

    /// <summary>
    /// totOrdAmt and totOrdCnt are stored values, not computed from the per-letter Tot and Cnt
    /// properties, so they can differ from those sums.
    /// </summary>
    public decimal totOrdAmt { get; set; }

    /// <summary>
    /// Each letter has a matching Cnt int and Tot decimal, both defaulting to 0.
    /// </summary>
    public int ordTypeACnt { get; set; }

    public decimal ordTypeATot { get; set; }

    public int ordTypeBCnt { get; set; }

    public decimal ordTypeBTot { get; set; }

    public int ordTypeCCnt { get; set; }

    public decimal ordTypeCTot { get; set; }

    public int ordTypeDCnt { get; set; }

    public decimal ordTypeDTot { get; set; }

    public int ordTypeRCnt { get; set; }

    public decimal ordTypeRTot { get; set; }

    public int ordTypeTCnt { get; set; }

    public decimal ordTypeTTot { get; set; }

    public int ordTypeOCnt { get; set; }

    public decimal ordTypeOTot { get; set; }

    public string email { get; set; } = string.Empty;

    public int hdi { get; set; }

    public int totOrdCnt { get; set; }

    public int br_code { get; set; }

    #region Column name constants
    /// <summary>
    /// Unlike the other classes, most column names here keep their camelCase spelling, so they are
    /// not built by turning underscores into hyphens.
    /// </summary>
    internal static class Columns
    {
        public const string tty = "\"tty\"";
        public const string account = "\"account\"";
        public const string name = "\"name\"";
        public const string category = "\"category\"";
        public const string coreFunction = "\"coreFunction\"";
        public const string taxClearance = "\"taxClearance\"";
        public const string address = "\"address\"";
        public const string phone = "\"phone\"";

        // A
        public const string totOrdAmt = "\"totOrdAmt\"";
        public const string ordTypeACnt = "\"ordTypeACnt\"";
        public const string ordTypeATot = "\"ordTypeATot\"";

        // B
        public const string ordTypeBCnt = "\"ordTypeBCnt\"";
        public const string ordTypeBTot = "\"ordTypeBTot\"";

        // C
        public const string ordTypeCCnt = "\"ordTypeCCnt\"";
        public const string ordTypeCTot = "\"ordTypeCTot\"";

        // D
        public const string ordTypeDCnt = "\"ordTypeDCnt\"";
        public const string ordTypeDTot = "\"ordTypeDTot\"";

        // R
        public const string ordTypeRCnt = "\"ordTypeRCnt\"";
        public const string ordTypeRTot = "\"ordTypeRTot\"";

        // T
        public const string ordTypeTCnt = "\"ordTypeTCnt\"";
        public const string ordTypeTTot = "\"ordTypeTTot\"";

        // O
        public const string ordTypeOCnt = "\"ordTypeOCnt\"";
        public const string ordTypeOTot = "\"ordTypeOTot\"";

        public const string email = "\"email\"";
        public const string hdi = "\"hdi\"";
        public const string totOrdCnt = "\"totOrdCnt\"";
        /// <summary>
        /// br_code is the only column in this class written with a hyphen, matching the br-code
        /// column of Crdcat and Crdbrf.
        /// </summary>
        public const string br_code = "\"br-code\"";
    }
    #endregion
}
