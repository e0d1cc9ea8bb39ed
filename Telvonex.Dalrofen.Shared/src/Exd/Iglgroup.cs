/*
 * Maps a row of PUB.iglgroup to two strings defaulting to string.Empty and an int line number,
 * with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglgroup", "exd", Description = "igl group")]
    class Iglgroup
    {
        public string groupname { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        public int Line_no { get; set; }

        internal static class Columns
        {
            public const string groupname = @"""groupname""";
            public const string description = @"""description""";
            /// <summary>
            /// The column keeps the capital L of the property.
            /// </summary>
            public const string Line_no = @"""Line-no""";
        }
    }
}
