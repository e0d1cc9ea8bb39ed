/*
 * Maps PUB.payunit rows as an int code and its description, both with quoted column names in
 * Columns for SQL text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// payunit
/// </summary>
[TableMetadata("PUB.payunit", schema: "hrs", Description = "payunit")]
internal class Payunit
{
    public int code { get; set; } = 0;

    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string description = "\"description\"";
    }
}
