/*
 * Maps one row of PUB.faricf: a company and code, a dated reason, decimal amounts and two flags.
 * Columns gives the quoted column names.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Impairment Adjustments
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.faricf", "exd", Description = @"Impairment Adjustments")]
internal class Faricf
{
    public int company { get; set; }

    public decimal code { get; set; }

    /// <summary>
    /// imp_date starts at DateTime.MinValue and keeps it until assigned.
    /// </summary>
    public DateTime imp_date { get; set; } = DateTime.MinValue;

    public string imp_reason { get; set; } = string.Empty;

    public decimal imp_amt { get; set; }

    public decimal acc_depr { get; set; }

    public decimal cur_depr { get; set; }

    public decimal orig_cost { get; set; }

    /// <summary>
    /// reval_check and imp_reversal are separate bools, both false on a new instance. Setting one
    /// leaves the other unchanged.
    /// </summary>
    public bool reval_check { get; set; }

    public bool imp_reversal { get; set; }

    internal static class Columns
    {
        public const string company = @"""company""";

        public const string code = @"""code""";

        public const string imp_date = @"""imp-date""";

        public const string imp_reason = @"""imp-reason""";

        public const string imp_amt = @"""imp-amt""";

        public const string acc_depr = @"""acc-depr""";

        public const string cur_depr = @"""cur-depr""";

        public const string orig_cost = @"""orig-cost""";

        public const string reval_check = @"""reval-check""";

        public const string imp_reversal = @"""imp-reversal""";

    }
}
