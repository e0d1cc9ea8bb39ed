/*
 * Maps one row of PUB.farctf that holds a company, a code, a dated reason, several decimal
 * amounts, a measure_id string and a rev_code. Columns keeps the quoted names.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Cost Transaction
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.farctf", "exd", Description = @"Cost Transaction")]
internal class Farctf
{
    public int company { get; set; }

    /// <summary>
    /// code and rev_code are decimal rather than int, so values beyond int's limit of 2,147,483,647
    /// still fit.
    /// </summary>
    public decimal code { get; set; }

    /// <summary>
    /// Defaults to DateTime.MinValue until a real date is assigned.
    /// </summary>
    public DateTime rev_date { get; set; } = DateTime.MinValue;

    public string rev_reason { get; set; } = string.Empty;

    public decimal rev_amt { get; set; }

    public decimal acc_depr { get; set; }

    public decimal cur_depr { get; set; }

    public decimal orig_cost { get; set; }

    public string measure_id { get; set; } = string.Empty;

    public decimal rev_code { get; set; }

    internal static class Columns
    {
        public const string company = @"""company""";

        public const string code = @"""code""";

        public const string rev_date = @"""rev-date""";

        public const string rev_reason = @"""rev-reason""";

        public const string rev_amt = @"""rev-amt""";

        public const string acc_depr = @"""acc-depr""";

        public const string cur_depr = @"""cur-depr""";

        public const string orig_cost = @"""orig-cost""";

        public const string measure_id = @"""measure-id""";

        public const string rev_code = @"""rev-code""";

    }
}
