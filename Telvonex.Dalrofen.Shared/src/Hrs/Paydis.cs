/*
 * Maps a disability code to its description. Both are strings, so the code is matched as text, and
 * both start empty rather than null.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Paydis. (Disability Table and Codes)
/// </summary>
[TableMetadata("PUB.paydis", "hrs", Description = "Paydis. (Disability Table and Codes)")]
internal class Paydis
{
    public string code { get; set; } = string.Empty;

    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string description = "\"description\"";
    }
}
