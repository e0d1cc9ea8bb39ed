/*
 * Holds one file record from PUB.corfmf: an index, code, description, volume, start date, closed
 * flag, barcode, employee code, six lev strings and remarks. lev1 to lev6 are separate properties,
 * each with its own column, and lev6 sits after remarks in both the property list and Columns.
 * Strings default to string.Empty, so a freshly built instance holds no null text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.corfmf", "hrs", Description = "File Master")]
internal class Corfmf
{
    public int file_index { get; set; }
    public string file_code { get; set; } = string.Empty;
    public string file_desc { get; set; } = string.Empty;
    public int file_volume { get; set; }
    /// <summary>
    /// An unset file_start_date reads as DateTime.MinValue, which compares earlier than any date
    /// that is set.
    /// </summary>
    public DateTime file_start_date { get; set; } = DateTime.MinValue;
    public bool file_closed { get; set; }
    /// <summary>
    /// file_barcode is an int, so a barcode with leading zeros loses them and one with letters
    /// cannot be held here.
    /// </summary>
    public int file_barcode { get; set; }
    public int emp_code { get; set; }
    public string lev1 { get; set; } = string.Empty;
    public string lev2 { get; set; } = string.Empty;
    public string lev3 { get; set; } = string.Empty;
    public string lev4 { get; set; } = string.Empty;
    public string lev5 { get; set; } = string.Empty;
    public string remarks { get; set; } = string.Empty;
    public string lev6 { get; set; } = string.Empty;

    /// <summary>
    /// Each constant is the property's column name in double quotes with hyphens for underscores;
    /// for example, file_start_date maps to "file-start-date".
    /// </summary>
    internal static class Columns
    {
        public const string file_index = "\"file-index\"";
        public const string file_code = "\"file-code\"";
        public const string file_desc = "\"file-desc\"";
        public const string file_volume = "\"file-volume\"";
        public const string file_start_date = "\"file-start-date\"";
        public const string file_closed = "\"file-closed\"";
        public const string file_barcode = "\"file-barcode\"";
        public const string emp_code = "\"emp-code\"";
        public const string lev1 = "\"lev1\"";
        public const string lev2 = "\"lev2\"";
        public const string lev3 = "\"lev3\"";
        public const string lev4 = "\"lev4\"";
        public const string lev5 = "\"lev5\"";
        public const string remarks = "\"remarks\"";
        public const string lev6 = "\"lev6\"";
    }
}
