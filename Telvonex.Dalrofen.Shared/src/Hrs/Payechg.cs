using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Valid Personnel Changes
/// </summary>
[TableMetadata("PUB.payechg", "hrs", Description = "Valid Personnel Changes")]
internal class Payechg
{
    /// <summary>CLASS ec-dat-chg var ?</summary>
    public DateTime ec_dat_chg { get; set; } = DateTime.MinValue;

    /// <summary>CLASS ec-descr var ?</summary>
    public string ec_descr { get; set; } = string.Empty;

    /// <summary>CLASS ec-id-chg var ?</summary>
    public string ec_id_chg { get; set; } = string.Empty;

    /// <summary>
    /// Program associated with this change type, stored as text.
    /// </summary>
    public string ec_program { get; set; } = string.Empty;

    /// <summary>
    /// Change code held as text, with an empty string by default.
    /// </summary>
    public string echange { get; set; } = string.Empty;

    /// <summary>[converted yes/no field]</summary>
    public bool ec_get_13 { get; set; }

    /// <summary>[converted yes/no field]</summary>
    public bool ec_get_bonus { get; set; }

    /// <summary>[converted yes/no field]</summary>
    public bool ec_get_year { get; set; }

    /// <summary>[converted yes/no field]</summary>
    public bool ec_leaver { get; set; }

    /// <summary>[converted yes/no field]</summary>
    public bool ec_list { get; set; }

    /// <summary>[converted yes/no field]</summary>
    public bool ec_to_hist { get; set; }

    /// <summary>[converted yes/no field]</summary>
    public bool ec_reloc { get; set; }

    /// <summary>
    /// The constants are in alphabetical order, not property order. Each is looked up by name.
    /// </summary>
    internal static class Columns
    {
        public const string ec_dat_chg = "\"ec-dat-chg\"";
        public const string ec_descr = "\"ec-descr\"";
        public const string ec_get_13 = "\"ec-get-13\"";
        public const string ec_get_bonus = "\"ec-get-bonus\"";
        public const string ec_get_year = "\"ec-get-year\"";
        public const string ec_id_chg = "\"ec-id-chg\"";
        public const string ec_leaver = "\"ec-leaver\"";
        public const string ec_list = "\"ec-list\"";
        public const string ec_program = "\"ec-program\"";
        public const string ec_to_hist = "\"ec-to-hist\"";
        public const string echange = "\"echange\"";
        public const string ec_reloc = "\"ec-reloc\"";
    }
}
