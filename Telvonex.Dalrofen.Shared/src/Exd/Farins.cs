/*
 * Carries one row of the PUB.Farins table. Each string property starts as an empty string rather
 * than null, and the Columns constants wrap each hyphenated column name in double quotes.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.Farins", "exd", Description = "Far Insurance. (Far Insurance Profiles)")]
internal class Farins
{
    public int company { get; set; }
    public string ins_type { get; set; } = string.Empty;
    public decimal ins_code { get; set; }
    public string ins_descrip { get; set; } = string.Empty;
    /// <summary>
    /// Left unset, this value is DateTime.MinValue, because DateTime is a non-nullable value type.
    /// </summary>
    public DateTime eff_datetime { get; set; }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string ins_type = "\"ins-type\"";
        public const string ins_code = "\"ins-code\"";
        public const string ins_descrip = "\"ins-descrip\"";
        public const string eff_datetime = "\"eff-datetime\"";
    }
}
