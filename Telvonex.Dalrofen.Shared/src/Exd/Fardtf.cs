/*
 * Maps one row of PUB.fardtf. Each row carries code, type, tr_date, period and seq_no along with
 * decimal amounts, a link_no, the integers No_days and depr_mth_per, and an eff_datetime stamp.
 * Columns gives the quoted name for each property.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Depreciation transaction. (Depreciation transaction File)
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.fardtf", "exd", Description = @"Depreciation transaction. (Depreciation transaction File)")]
internal class Fardtf
{
    /// <summary>
    /// code and link_no are decimal. Casting either to int drops any fraction and throws
    /// OverflowException beyond ±2,147,483,647.
    /// </summary>
    public decimal code { get; set; }

    public string type { get; set; } = string.Empty;

    public DateTime tr_date { get; set; } = DateTime.MinValue;

    public int period { get; set; }

    public decimal acc_deprec { get; set; }

    public decimal cur_deprec { get; set; }

    public int company { get; set; }

    public int seq_no { get; set; }

    public string descrip { get; set; } = string.Empty;

    public decimal link_no { get; set; }

    public decimal cost { get; set; }

    public int No_days { get; set; }

    public int depr_mth_per { get; set; }

    /// <summary>
    /// Like tr_date, eff_datetime starts at DateTime.MinValue, so both dates can be checked for
    /// being unset.
    /// </summary>
    public DateTime eff_datetime { get; set; } = DateTime.MinValue;

    internal static class Columns
    {
        public const string code = @"""code""";

        public const string type = @"""type""";

        public const string tr_date = @"""tr-date""";

        public const string period = @"""period""";

        public const string acc_deprec = @"""acc-deprec""";

        public const string cur_deprec = @"""cur-deprec""";

        public const string company = @"""company""";

        public const string seq_no = @"""seq-no""";

        public const string descrip = @"""descrip""";

        public const string link_no = @"""link-no""";

        public const string cost = @"""cost""";

        /// <summary>
        /// The capital N is kept in "No-days", and quoted names are matched with their exact case.
        /// </summary>
        public const string No_days = @"""No-days""";

        public const string depr_mth_per = @"""depr-mth-per""";

        public const string eff_datetime = @"""eff-datetime""";

    }
}
