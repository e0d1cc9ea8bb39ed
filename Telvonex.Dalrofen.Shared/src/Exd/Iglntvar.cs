/*
 * Maps a row of PUB.iglntvar to a string variant with desc_eng and desc_afr texts, each defaulting
 * to string.Empty, with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglntvar", "exd", Description = "NT Variant Masterfile. ( National Treasury Variant)")]
    class Iglntvar
    {
        public string variant { get; set; } = string.Empty;
        public string desc_eng { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;

        internal static class Columns
        {
            /// <summary>
            /// variant needs no hyphen, but every name is kept quoted so all constants have the
            /// same form.
            /// </summary>
            public const string variant = @"""variant""";
            public const string desc_eng = @"""desc-eng""";
            public const string desc_afr = @"""desc-afr""";
        }
    }
}
