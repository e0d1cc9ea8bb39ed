/*
 * Describes one row of PUB.muntok as a plain property bag; unlike the other entity classes it has
 * no nested Columns constants.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Utilities;

[TableMetadata("PUB.muntok", "inc", Description = "Prepaid Meter Tokens File")]
internal class IncMuntok
{
    public int mcno { get; set; }
    /// <summary>
    /// DateTime properties here have no initializer, so they default to DateTime.MinValue, the
    /// value the other entities set explicitly; strings start empty.
    /// </summary>
    public DateTime rec_date { get; set; }
    public int tarif { get; set; }
    public decimal units { get; set; }
    public decimal elec_amt { get; set; }
    public decimal vat_amt { get; set; }
    public decimal free_units { get; set; }
    public decimal free_amt { get; set; }
    public decimal sub_units { get; set; }
    public int seq { get; set; }
    public int recno { get; set; }
    public int line { get; set; }
    public DateTime eff_date { get; set; }
    public DateTime eff_datetime { get; set; }
    public string tk_time { get; set; } = string.Empty;
    public string meter_no { get; set; } = string.Empty;
    public string login_code { get; set; } = string.Empty;
    public string response_msg { get; set; } = string.Empty;
    public string token_no { get; set; } = string.Empty;
    public string free_reason { get; set; } = string.Empty;
    public string rec_status { get; set; } = string.Empty;
    public string bank_batch { get; set; } = string.Empty;
    /// <summary>
    /// The @ prefix lets the C# keyword ref serve as the property name, which is still ref.
    /// </summary>
    public string @ref { get; set; } = string.Empty;
    public string station_code { get; set; } = string.Empty;
    public string reference { get; set; } = string.Empty;
    public string init_GUID { get; set; } = string.Empty;
    /// <summary>
    /// init_dateTime is a string, unlike eff_datetime, so any date held here is text.
    /// </summary>
    public string init_dateTime { get; set; } = string.Empty;
    public string init_uniqueNumber { get; set; } = string.Empty;
}
