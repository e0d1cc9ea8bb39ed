/*
 * Maps a PUB.payyear row: a ye_years count, a decimal days credit, a decimal ye_grati value, a
 * ye_notch flag, and the id and date of the last change, with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payyear", "hrs", Description = "Parameters for long leave service")]
internal class Payyear
{
    public decimal ye_days_cr { get; set; }

    /// <summary>
    /// Defaults to DateTime.MinValue, so an object built without a stored change date holds the
    /// earliest DateTime.
    /// </summary>
    public DateTime ye_dat_chg { get; set; } = DateTime.MinValue;
    
    public decimal ye_grati { get; set; }
    
    public string ye_id_chg { get; set; } = string.Empty;
    
    public bool ye_notch { get; set; }
    
    public int ye_years { get; set; }

    internal static class Columns
    {
        public const string ye_dat_chg = "\"ye-dat-chg\"";
        public const string ye_days_cr = "\"ye-days-cr\"";
        public const string ye_grati = "\"ye-grati\"";
        public const string ye_id_chg = "\"ye-id-chg\"";
        public const string ye_notch = "\"ye-notch\"";
        public const string ye_years = "\"ye-years\"";
    }
}
