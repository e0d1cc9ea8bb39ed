/*
 * Maps PUB.payhmap in the hrs group, whose only column here is the boolean dept, with Columns
 * holding its quoted identifier.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payhmap", "hrs", Description = "File indicating employee history fields")]
internal class Payhmap
{
    public bool dept { get; set; }

    internal static class Columns
    {
        public const string dept = "\"dept\"";
    }

}
