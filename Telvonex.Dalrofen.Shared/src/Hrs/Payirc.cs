/*
 * Holds one row of PUB.payirc in the hrs group: an int code with two description strings, eng_desc
 * and oth_desc. Each is named in Columns as a quoted identifier.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payirc", "hrs", Description = "irs codes")]
internal class Payirc
{
    public int code { get; set; }
    public string eng_desc { get; set; } = string.Empty;
    public string oth_desc { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string eng_desc = "\"eng-desc\"";
        public const string oth_desc = "\"oth-desc\"";
    }

}
