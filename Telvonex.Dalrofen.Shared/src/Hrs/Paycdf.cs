using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Career Development Module.
/// </summary>
[TableMetadata("PUB.paycdf", "hrs", Description = "Career Development Module.")]
internal class Paycdf
{
    /// <summary>
    /// Employee key. It is an int here, but Paycol stores emp_code as a string.
    /// </summary>
    public int emp_code { get; set; }

    /// <summary>CLASS cd_dat_chg var ?</summary>
    public DateTime cd_dat_chg { get; set; } = DateTime.MinValue;

    /// <summary>CLASS cd_id_chg var ?</summary>
    public string cd_id_chg { get; set; } = string.Empty;

    /// <summary>INIT due-date var ?</summary>
    public DateTime due_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Free-text code with no length rule in this record. Empty string is the default.
    /// </summary>
    public string code { get; set; } = string.Empty;

    /// <summary>INIT comments var ?</summary>
    public string comments { get; set; } = string.Empty;

    /// <summary>INIT date-complete var 9999/99/99</summary>
    public DateTime date_complete { get; set; } = DateTime.MinValue;

    /// <summary>INIT comments2 var ?</summary>
    public string comments2 { get; set; } = string.Empty;

    /// <summary>INIT crse-code var ?</summary>
    public string crse_code { get; set; } = string.Empty;

    /// <summary>[converted yes/no field]</summary>
    public bool satis { get; set; }

    /// <summary>
    /// The quoted names map each property to its hyphenated column. For example, cd_dat_chg maps to
    /// "cd-dat-chg".
    /// </summary>
    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string cd_dat_chg = "\"cd-dat-chg\"";
        public const string cd_id_chg = "\"cd-id-chg\"";
        public const string due_date = "\"due-date\"";
        public const string code = "\"code\"";
        public const string comments = "\"comments\"";
        public const string date_complete = "\"date-complete\"";
        public const string comments2 = "\"comments2\"";
        public const string crse_code = "\"crse-code\"";
        public const string satis = "\"satis\"";
    }
}
