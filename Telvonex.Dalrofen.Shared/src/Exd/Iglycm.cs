/*
 * Holds one PUB.iglycm year close master row that pairs a company and balance year with a year
 * close number, a pass code and a transaction date. Columns supplies the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglycm", "exd", Description = "Year Close Master")]
internal class Iglycm
{
    public int company { get; set; }
    public int bal_year { get; set; }
    public int yc_no { get; set; }
    public string pass_code { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to DateTime.MinValue, so an unset date shows as MinValue rather than null.
    /// </summary>
    public DateTime tr_date { get; set; } = DateTime.MinValue;

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string bal_year = "\"bal-year\"";
        public const string yc_no = "\"yc-no\"";
        public const string pass_code = "\"pass-code\"";
        public const string tr_date = "\"tr-date\"";
    }
}
