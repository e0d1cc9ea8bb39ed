/*
 * Maps PUB.corsub rows, pairing a string subject code, the sole key, with its description.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.corsub", "hrs", Description = "Subject Master File. (Subject Master)")]
internal class Corsub
{
    /// <summary>
    /// The key is text rather than a number, and it starts empty on a new instance.
    /// </summary>
    public string sub { get; set; } = string.Empty;
    public string sub_desc { get; set; } = string.Empty;

    internal static class Columns
    {
        // Primary Keys
        public const string sub = "\"sub\"";
        // Non-Primary Key Columns
        public const string sub_desc = "\"sub-desc\"";
    }
}
