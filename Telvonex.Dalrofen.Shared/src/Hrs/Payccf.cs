/*
 * Maps one row of the cost-centre table: an integer centre number, a description and a short code.
 * The nested constants give each field's database column name, already double-quoted for SQL text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Cost Centre
/// </summary>
[TableMetadata("PUB.payccf", "hrs", Description = "Cost Centre")]
internal class Payccf
{
    public int cost_centre { get; set; }

    public string description { get; set; } = string.Empty;

    public string short_code { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string cost_centre = "\"cost-centre\"";
        public const string description = "\"description\"";
        public const string short_code = "\"short-code\"";
    }
}
