/*
 * Represents one row of PUB.farintrans. It shares company, ins_type and ins_code with Farins under
 * the same names and types, and Columns supplies the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farintrans", "exd", Description = "Far Insurance Trans")]
internal class Farintrans
{
    public int company { get; set; }
    public decimal code { get; set; }
    public string ins_type { get; set; } = string.Empty;
    public decimal ins_code { get; set; }
    /// <summary>
    /// signon is kept as free text and defaults to empty, so an unset value reads as an empty
    /// string, not null.
    /// </summary>
    public string signon { get; set; } = string.Empty;
    public DateTime create_date { get; set; }
    public DateTime eff_datetime { get; set; }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string code = "\"code\"";
        public const string ins_type = "\"ins-type\"";
        public const string ins_code = "\"ins-code\"";
        public const string signon = "\"signon\"";
        public const string create_date = "\"create-date\"";
        public const string eff_datetime = "\"eff-datetime\"";
    }
}
