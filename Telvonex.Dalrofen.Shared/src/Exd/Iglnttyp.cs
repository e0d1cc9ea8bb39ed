/*
 * Maps a row of PUB.iglnttyp to a string type with desc_eng and desc_afr texts, each defaulting to
 * string.Empty, with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglnttyp", "exd", Description = "NT Type Masterfile. ( National Treasury Type)")]
    class Iglnttyp
    {
        public string type { get; set; } = string.Empty;
        public string desc_eng { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;

        internal static class Columns
        {
            /// <summary>
            /// type is a string code here, unlike the int type of Igllink.
            /// </summary>
            public const string type = @"""type""";
            public const string desc_eng = @"""desc-eng""";
            public const string desc_afr = @"""desc-afr""";
        }
    }
}
