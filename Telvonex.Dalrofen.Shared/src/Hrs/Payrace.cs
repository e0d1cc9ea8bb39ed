/*
 * Maps PUB.payrace rows: a string race, its ra_descr text, and the ra_dat_chg and ra_id_chg
 * fields, with Columns supplying quoted SQL identifiers.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Race Classification File
/// </summary>
[TableMetadata("PUB.payrace", schema: "hrs", Description = "Race Classification File")]
internal class Payrace
{
    public string race { get; set; } = string.Empty;

    public string ra_descr { get; set; } = string.Empty;

    /// <summary>
    /// Defaults to DateTime.MinValue until a value is assigned, so code testing for an unset date
    /// must compare against that.
    /// </summary>
    public DateTime ra_dat_chg { get; set; } = DateTime.MinValue;

    public string ra_id_chg { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string race = "\"race\"";
        public const string ra_descr = "\"ra-descr\"";
        public const string ra_dat_chg = "\"ra-dat-chg\"";
        public const string ra_id_chg = "\"ra-id-chg\"";
    }
}
