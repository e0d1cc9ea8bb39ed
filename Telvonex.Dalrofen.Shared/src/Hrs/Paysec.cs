/*
 * Maps PUB.paysec rows as an int code and a description, with Columns giving both names as quoted
 * SQL identifiers.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// paysec
/// </summary>
[TableMetadata("PUB.paysec", schema: "hrs", Description = "paysec")]
internal class Paysec
{
    public int code { get; set; } = 0;

    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string description = "\"description\"";
    }
}
