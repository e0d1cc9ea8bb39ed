/*
 * Holds one airport row of PUB.clmapt, a code and a description, with their quoted column names in
 * Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.clmapt", "hrs", Description = "clmapt. (Airport Masterfile)")]
internal class Clmapt
{
    public string code { get; set; } = string.Empty;
    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string description = "\"description\"";
    }
}
