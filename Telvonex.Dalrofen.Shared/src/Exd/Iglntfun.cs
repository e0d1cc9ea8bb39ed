/*
 * Maps a row of PUB.iglntfun to a string function with desc_eng and desc_afr texts and a bool
 * mun_ent, with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglntfun", "exd", Description = "NT Function Code Masterfile. (National Treasury function codes)")]
    class Iglntfun
    {
        public string function { get; set; } = string.Empty;
        public string desc_eng { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
        /// <summary>
        /// mun_ent is the only bool here and is false until set.
        /// </summary>
        public bool mun_ent { get; set; }

        internal static class Columns
        {
            public const string function = @"""function""";
            public const string desc_eng = @"""desc-eng""";
            public const string desc_afr = @"""desc-afr""";
            public const string mun_ent = @"""mun-ent""";
        }
    }
}
