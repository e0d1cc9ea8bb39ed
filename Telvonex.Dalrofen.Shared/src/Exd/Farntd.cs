/*
 * Maps one row of PUB.farntd with company, description, note_code and Type; Type is capitalised in
 * both the property and its quoted column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farntd", "exd", Description = "farntd")]
internal class Farntd
{
    public int company { get; set; }
    public string description { get; set; } = string.Empty;
    public string note_code { get; set; } = string.Empty;
    /// <summary>
    /// An unset Type reads as an empty string.
    /// </summary>
    public string Type { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string description = "\"description\"";
        public const string note_code = "\"note-code\"";
        public const string Type = "\"Type\"";
    }
}
