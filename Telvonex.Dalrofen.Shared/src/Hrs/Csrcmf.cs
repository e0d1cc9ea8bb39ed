/*
 * Maps PUB.csrcmf, a correspondence master row with a description, type, default time and cost,
 * company and correspondence code.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrcmf", "hrs", Description = "Correspondence Master File")]
internal class Csrcmf
{
    public string cor_desc { get; set; } = string.Empty;
    /// <summary>
    /// cor_type is text here, whereas Cortyp holds its type number as an int.
    /// </summary>
    public string cor_type { get; set; } = string.Empty;
    public string cor_default_time { get; set; } = string.Empty;
    public decimal cor_default_cost { get; set; }
    public int company { get; set; }
    public string cor_code { get; set; } = string.Empty;

    /// <summary>
    /// No Columns entry here is marked as a key, unlike most sibling tables.
    /// </summary>
    internal static class Columns
    {
        public const string cor_desc = "\"cor-desc\"";
        public const string cor_type = "\"cor-type\"";
        public const string cor_default_time = "\"cor-default-time\"";
        public const string cor_default_cost = "\"cor-default-cost\"";
        public const string company = "\"company\"";
        public const string cor_code = "\"cor-code\"";
    }
}
