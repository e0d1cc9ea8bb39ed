/*
 * Maps one row of PUB.farcof holding two DateTime values, a few integers including company, and
 * several text fields. Columns gives the quoted column name for each property.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Fixed Asset Control File
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.farcof", "exd", Description = @"Fixed Asset Control File")]
internal class Farcof
{
    /// <summary>
    /// yr_end and eff_datetime both start at DateTime.MinValue, which lets other code tell an unset
    /// date from a real one.
    /// </summary>
    public DateTime yr_end { get; set; } = DateTime.MinValue;

    public int mth_deprec_end { get; set; }

    public string input_dir { get; set; } = string.Empty;

    public int company { get; set; }

    public string reval_NDR { get; set; } = string.Empty;

    public string acc_surplus { get; set; } = string.Empty;

    public string email_address { get; set; } = string.Empty;

    public DateTime eff_datetime { get; set; } = DateTime.MinValue;

    public int Period_close { get; set; }

    internal static class Columns
    {
        public const string yr_end = @"""yr-end""";

        public const string mth_deprec_end = @"""mth-deprec-end""";

        public const string input_dir = @"""input-dir""";

        public const string company = @"""company""";

        /// <summary>
        /// "reval-NDR" and, below, "Period-close" keep their mixed case, since a quoted identifier
        /// is matched with its exact spelling.
        /// </summary>
        public const string reval_NDR = @"""reval-NDR""";

        public const string acc_surplus = @"""acc-surplus""";

        public const string email_address = @"""email-address""";

        public const string eff_datetime = @"""eff-datetime""";

        public const string Period_close = @"""Period-close""";

    }
}
