/*
 * Maps a row of PUB.iglfunsfun to four string properties, each defaulting to string.Empty, with a
 * Columns class holding the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglfunsfun", "exd", Description = "functions subfunctions used for scoa")]
    class Iglfunsfun
    {
        public string function { get; set; } = string.Empty;
        public string sub_function { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string function = @"""function""";
            /// <summary>
            /// Only sub-function is hyphenated; the other three names match their properties as
            /// written, including the capital D of Description.
            /// </summary>
            public const string sub_function = @"""sub-function""";
            public const string Description = @"""Description""";
            public const string nfunction = @"""nfunction""";
        }
    }
}
