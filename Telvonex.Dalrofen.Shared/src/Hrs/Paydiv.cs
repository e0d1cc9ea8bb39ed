/*
 * Maps an integer division code to a description string. Both column names are quoted for use in
 * SQL.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// paydiv
/// </summary>
[TableMetadata("PUB.paydiv", "hrs", Description = "paydiv")]
internal class Paydiv
{
    public int code { get; set; }

    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string description = "\"description\"";
    }
}
