/*
 * Maps one row of PUB.farcuf combining code and company with a dated reason, decimal amounts and
 * integer life and period values, some of them prefixed old_. Columns holds the quoted column
 * names, in the same order as the properties.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Current Useful life changes
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.farcuf", "exd", Description = @"Current Useful life changes")]
internal class Farcuf
{
    public decimal code { get; set; }

    public int company { get; set; }

    /// <summary>
    /// useful_date starts at DateTime.MinValue, so an instance that was never filled can be
    /// detected.
    /// </summary>
    public DateTime useful_date { get; set; } = DateTime.MinValue;

    public string useful_reason { get; set; } = string.Empty;

    public decimal acc_deprec { get; set; }

    public decimal cur_deprec { get; set; }

    /// <summary>
    /// useful_life, con_type, new_per, old_life and old_per are int and read as 0 until assigned.
    /// </summary>
    public int useful_life { get; set; }

    public int con_type { get; set; }

    public int new_per { get; set; }

    public int old_life { get; set; }

    /// <summary>
    /// old_reval is the only old_ value stored as decimal, so it keeps fractional digits.
    /// </summary>
    public decimal old_reval { get; set; }

    public int old_per { get; set; }

    internal static class Columns
    {
        public const string code = @"""code""";

        public const string company = @"""company""";

        public const string useful_date = @"""useful-date""";

        public const string useful_reason = @"""useful-reason""";

        public const string acc_deprec = @"""acc-deprec""";

        public const string cur_deprec = @"""cur-deprec""";

        public const string useful_life = @"""useful-life""";

        public const string con_type = @"""con-type""";

        public const string new_per = @"""new-per""";

        public const string old_life = @"""old-life""";

        public const string old_reval = @"""old-reval""";

        public const string old_per = @"""old-per""";

    }
}
