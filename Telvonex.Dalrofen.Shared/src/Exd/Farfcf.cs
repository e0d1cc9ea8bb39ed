/*
 * Maps one row of PUB.farfcf: a company and code, a dated reason, decimal amounts and a
 * reval_check flag. Columns gives the quoted column names.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Fair Value Upload table
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.farfcf", "exd", Description = @"Fair Value Upload table")]
internal class Farfcf
{
    public int company { get; set; }

    public decimal code { get; set; }

    /// <summary>
    /// adj_date stays at DateTime.MinValue until a real date is set.
    /// </summary>
    public DateTime adj_date { get; set; } = DateTime.MinValue;

    public string adj_reason { get; set; } = string.Empty;

    public decimal adj_amt { get; set; }

    public decimal acc_depr { get; set; }

    public decimal cur_depr { get; set; }

    public decimal orig_cost { get; set; }

    /// <summary>
    /// reval_check is false on a new instance, so a fresh row reads as unchecked until assigned.
    /// </summary>
    public bool reval_check { get; set; }

    internal static class Columns
    {
        public const string company = @"""company""";

        public const string code = @"""code""";

        public const string adj_date = @"""adj-date""";

        public const string adj_reason = @"""adj-reason""";

        public const string adj_amt = @"""adj-amt""";

        public const string acc_depr = @"""acc-depr""";

        public const string cur_depr = @"""cur-depr""";

        public const string orig_cost = @"""orig-cost""";

        public const string reval_check = @"""reval-check""";
    }
}
