/*
 * Maps PUB.paystat rows: the ints st_month, st_nr and st_year, a string echange, a st_dat_chg date
 * and a st_id_chg string. Every property starts at 0, empty or DateTime.MinValue. The Columns
 * constants are listed in a different order from the properties, but each is matched to its
 * property by name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Statistical Summary (Monthly)
/// </summary>
[TableMetadata("PUB.paystat", schema: "hrs", Description = "Statistical Summary (Monthly)")]
internal class Paystat
{
    public int st_month { get; set; } = 0;

    public int st_nr { get; set; } = 0;

    public int st_year { get; set; } = 0;

    public string echange { get; set; } = string.Empty;

    public DateTime st_dat_chg { get; set; } = DateTime.MinValue;

    public string st_id_chg { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string echange = "\"echange\"";
        public const string st_dat_chg = "\"st-dat-chg\"";
        public const string st_id_chg = "\"st-id-chg\"";
        public const string st_month = "\"st-month\"";
        public const string st_nr = "\"st-nr\"";
        public const string st_year = "\"st-year\"";
    }
}
