/*
 * Maps one row of PUB.fardcf: a company and code, a dated reason, decimal amounts and an integer
 * rem_periods. Columns lists the quoted names.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Disposal Adjustments
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.fardcf", "exd", Description = @"Disposal Adjustments")]
internal class Fardcf
{
    public int company { get; set; }

    public decimal code { get; set; }

    /// <summary>
    /// disp_date starts at DateTime.MinValue until assigned.
    /// </summary>
    public DateTime disp_date { get; set; } = DateTime.MinValue;

    public string disp_reason { get; set; } = string.Empty;

    /// <summary>
    /// The amounts are decimal, so adding 0.10 and 0.20 gives exactly 0.30, which double arithmetic
    /// would not.
    /// </summary>
    public decimal amt_realized { get; set; }

    public decimal acc_depr { get; set; }

    public decimal cur_depr { get; set; }

    public decimal orig_cost { get; set; }

    public int rem_periods { get; set; }

    internal static class Columns
    {
        public const string company = @"""company""";

        public const string code = @"""code""";

        public const string disp_date = @"""disp-date""";

        public const string disp_reason = @"""disp-reason""";

        public const string amt_realized = @"""amt-realized""";

        public const string acc_depr = @"""acc-depr""";

        public const string cur_depr = @"""cur-depr""";

        public const string orig_cost = @"""orig-cost""";

        public const string rem_periods = @"""rem-periods""";

    }
}
