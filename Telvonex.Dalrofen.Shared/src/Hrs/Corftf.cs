/*
 * Maps one row of the PUB.corftf table. Each property holds a column's value under an underscored
 * C# name, and the nested Columns class holds the hyphenated database name for the same field,
 * wrapped in double quotes.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.corftf", "hrs", Description = "File Transaction File")]
internal class Corftf
{
    public int file_index { get; set; }
    public string file_code { get; set; } = string.Empty;
    public int file_volume { get; set; }
    public DateTime tr_date { get; set; } = DateTime.MinValue;
    public int seq_no { get; set; }
    public DateTime eff_date { get; set; } = DateTime.MinValue;
    public int emp_code { get; set; }
    public string pass_code { get; set; } = string.Empty;
    public string ftf_remark { get; set; } = string.Empty;
    public string ftf_action { get; set; } = string.Empty;

    /// <summary>
    /// The double quotes are needed because SQL reads an unquoted hyphen as a minus sign. The first
    /// five constants form the marked key, so entries for one file on one tr_date can still differ
    /// by seq_no.
    /// </summary>
    internal static class Columns
    {
        // Primary Keys
        public const string file_index = "\"file-index\"";
        public const string file_code = "\"file-code\"";
        public const string file_volume = "\"file-volume\"";
        public const string tr_date = "\"tr-date\"";
        public const string seq_no = "\"seq-no\"";
        // Non-Primary Key Columns
        public const string eff_date = "\"eff-date\"";
        public const string emp_code = "\"emp-code\"";
        public const string pass_code = "\"pass-code\"";
        public const string ftf_remark = "\"ftf-remark\"";
        public const string ftf_action = "\"ftf-action\"";
    }
}
