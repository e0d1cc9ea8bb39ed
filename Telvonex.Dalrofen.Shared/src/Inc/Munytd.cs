/*
 * Holds one row of the PUB.munytd table: three int and three string key columns, two dates and a
 * string fvalue. Properties default to 0, string.Empty or DateTime.MinValue, and Columns maps each
 * to its quoted, hyphenated database column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Year to Date Stats
/// </summary>
[TableMetadata("PUB.munytd", "inc", Description = @"Year to Date Stats")]
internal class Munytd
{

    public int key_int1 { get; set; } = 0;

    public int key_int2 { get; set; } = 0;

    public int key_int3 { get; set; } = 0;

    public string key_chr1 { get; set; } = string.Empty;

    public string key_chr2 { get; set; } = string.Empty;

    public string key_chr3 { get; set; } = string.Empty;

    /// <summary>
    /// date1 and eff_date both default to DateTime.MinValue when not set.
    /// </summary>
    public System.DateTime date1 { get; set; } = System.DateTime.MinValue;

    public System.DateTime eff_date { get; set; } = System.DateTime.MinValue;

    /// <summary>
    /// fvalue is a plain string with no parsing property beside it, so any numeric reading of it is
    /// left to callers.
    /// </summary>
    public string fvalue { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string key_int1 = "\"key-int1\"";

        public const string key_int2 = "\"key-int2\"";

        public const string key_int3 = "\"key-int3\"";

        public const string key_chr1 = "\"key-chr1\"";

        public const string key_chr2 = "\"key-chr2\"";

        public const string key_chr3 = "\"key-chr3\"";

        public const string date1 = "\"date1\"";

        public const string eff_date = "\"eff-date\"";

        public const string fvalue = "\"fvalue\"";
    }
}
