/*
 * Holds one row of PUB.farndf, carrying company, code, tr_date and seq_no together with a
 * description, next and effective dates, a note_code and signon.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farndf", "exd", Description = "farndf")]
internal class Farndf
{
    public int company { get; set; }
    public decimal code { get; set; }
    public DateTime tr_date { get; set; }
    public int seq_no { get; set; }
    public string description { get; set; } = string.Empty;
    public DateTime next_date { get; set; }
    public DateTime eff_date { get; set; }
    /// <summary>
    /// note_code is a string here and in Farntd, while Farnte's notecode is an int, so values
    /// cannot be matched across those types without conversion.
    /// </summary>
    public string note_code { get; set; } = string.Empty;
    public string signon { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string code = "\"code\"";
        public const string tr_date = "\"tr-date\"";
        public const string seq_no = "\"seq-no\"";
        public const string description = "\"description\"";
        public const string next_date = "\"next-date\"";
        public const string eff_date = "\"eff-date\"";
        public const string note_code = "\"note-code\"";
        public const string signon = "\"signon\"";
    }
}
