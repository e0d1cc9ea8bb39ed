/*
 * Maps one PUB.iglwof row, three string columns, to an object whose fields start empty, and lists
 * their quoted SQL names in Columns under matching names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.iglwof", "hrs", Description = "Works Order File")]
internal class Iglwof
{
    public string wo_no { get; set; } = string.Empty;
    public string descrip { get; set; } = string.Empty;
    public string gl_prefix { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string wo_no = "\"wo-no\"";
        public const string descrip = "\"descrip\"";
        public const string gl_prefix = "\"gl-prefix\"";
    }
}
