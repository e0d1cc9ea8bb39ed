/*
 * Maps the three text columns of PUB.husky (device, filein, fileout) to properties that start
 * empty, with Columns giving each column's quoted name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.husky", "inc", Description = "For Hand Held Computer Use")]
internal class Husky
{
    public string device { get; set; } = string.Empty;
    public string filein { get; set; } = string.Empty;
    public string fileout { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string device = @"""device""";
        public const string filein = @"""filein""";
        public const string fileout = @"""fileout""";
    }
}
