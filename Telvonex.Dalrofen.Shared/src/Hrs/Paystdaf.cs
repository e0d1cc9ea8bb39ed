/*
 * Maps PUB.paystdaf rows. They hold employee and item codes, a ref string, and std_amt beside
 * old_amt. They also hold a dat_chg date, recnum, a decimal adj_tp, and the field_chg, prog_name
 * and chg_id strings. No amount here is derived from another; each is a plain stored value that
 * defaults to 0.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Audit File for Standard Amount Changes
/// </summary>
[TableMetadata("PUB.paystdaf", schema: "hrs", Description = "Audit File for Standard Amount Changes")]
internal class Paystdaf
{
    public int emp_code { get; set; } = 0;

    public int item_code { get; set; } = 0;

    public string @ref { get; set; } = string.Empty;

    public decimal std_amt { get; set; } = 0;

    public decimal old_amt { get; set; } = 0;

    public DateTime dat_chg { get; set; } = DateTime.MinValue;

    public int recnum { get; set; } = 0;

    public decimal adj_tp { get; set; } = 0;

    public string field_chg { get; set; } = string.Empty;

    public string prog_name { get; set; } = string.Empty;

    public string chg_id { get; set; } = string.Empty;

    /// <summary>
    /// The names keep their hyphens and quotes, so names such as "std-amt" and "field-chg" can go
    /// into SQL unchanged.
    /// </summary>
    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string @ref = "\"ref\"";
        public const string std_amt = "\"std-amt\"";
        public const string old_amt = "\"old-amt\"";
        public const string dat_chg = "\"dat-chg\"";
        public const string recnum = "\"recnum\"";
        public const string adj_tp = "\"adj-tp\"";
        public const string field_chg = "\"field-chg\"";
        public const string prog_name = "\"prog-name\"";
        public const string chg_id = "\"chg-id\"";
    }
}
