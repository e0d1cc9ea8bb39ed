/*
 * Maps a row of PUB.iglntsfn to a string sub_fun with desc_eng and desc_afr texts, each defaulting
 * to string.Empty, and lists their quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglntsfn", "exd", Description = "NT Sub-Function Masterfile. ( )")]
    class Iglntsfn
    {
        public string sub_fun { get; set; } = string.Empty;
        public string desc_eng { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;

        internal static class Columns
        {
            /// <summary>
            /// The property's underscore becomes a hyphen in the column name.
            /// </summary>
            public const string sub_fun = @"""sub-fun""";
            public const string desc_eng = @"""desc-eng""";
            public const string desc_afr = @"""desc-afr""";
        }
    }
}
