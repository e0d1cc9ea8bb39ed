/*
 * Maps PUB.paytit rows as an int Code and a description. Code is capitalised in both the property
 * and its column name, and quoting keeps that case in SQL.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// paytit. (title masterfile)
/// </summary>
[TableMetadata("PUB.paytit", schema: "hrs", Description = "paytit. (title masterfile)")]
internal class Paytit
{
    public int Code { get; set; } = 0;

    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string description = "\"description\"";
        public const string Code = "\"Code\"";
    }
}
