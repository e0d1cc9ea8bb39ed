/*
 * Maps one row of table PUB.Farclf to a mutable object. The attribute names the table, each
 * property stands for one column, and the nested Columns class holds the quoted database name for
 * each property.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Class Adjustments.
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.Farclf", "exd", Description = @"Class Adjustments. ( Class Adjustments)")]
internal class Farclf
{
    public int company { get; set; }

    public decimal code { get; set; }

    /// <summary>
    /// Starts at DateTime.MinValue, so a date that was never assigned can be recognised by
    /// comparing with that value.
    /// </summary>
    public DateTime adj_date { get; set; } = DateTime.MinValue;

    public string adj_reason { get; set; } = string.Empty;

    public decimal acc_depr { get; set; }

    public decimal cur_depr { get; set; }

    public decimal orig_cost { get; set; }

    public int adj_class { get; set; }

    public int old_class { get; set; }

    public int adj_useful_life { get; set; }

    public int adj_new_days { get; set; }

    /// <summary>
    /// Each constant carries its own double quotes. For example, adj_date holds "adj-date" with the
    /// quotes, ten characters in all. A bare hyphenated name would not parse in SQL as one
    /// identifier.
    /// </summary>
    internal static class Columns
    {
        public const string company = @"""company""";

        public const string code = @"""code""";

        public const string adj_date = @"""adj-date""";

        public const string adj_reason = @"""adj-reason""";

        public const string acc_depr = @"""acc-depr""";

        public const string cur_depr = @"""cur-depr""";

        public const string orig_cost = @"""orig-cost""";

        public const string adj_class = @"""adj-class""";

        public const string old_class = @"""old-class""";

        public const string adj_useful_life = @"""adj-useful-life""";

        public const string adj_new_days = @"""adj-new-days""";

    }
}
