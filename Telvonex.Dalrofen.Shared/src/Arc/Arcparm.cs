/*
 * Maps one row of the arc database's PUB.arcparm table (label, value, ownership flag and
 * description) and keeps the quoted SQL column names and per-column integer limits as constants
 * beside the properties.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Arc;

[TableMetadata("PUB.arcparm", "arc", Description = "Archive Parameters")]
internal class Arcparm
{
    /// <summary>
    /// Each name carries its own double quotes so it can go into SQL text as a quoted identifier.
    /// </summary>
    internal static class Columns
    {
        public const string arclabel = "\"arclabel\"";
        public const string arcvalue = "\"arcvalue\"";
        public const string arcown = "\"arcown\"";
        public const string descrip = "\"descrip\"";
    }

    internal static class MaxWidths
    {
        public const int arclabel = 24;
        public const int arcvalue = 1024;
        public const int descrip = 1024;
    }

    public bool arcown { get; set; }
    public string arclabel { get; set; } = string.Empty;
    public string arcvalue { get; set; } = string.Empty;
    public string descrip { get; set; } = string.Empty;
}
