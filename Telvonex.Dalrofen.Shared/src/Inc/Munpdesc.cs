/*
 * Maps a PUB.munpdesc property description row: an integer type, English and Afrikaans description
 * text and a res_bus string. Each has a quoted column name in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munpdesc. Consumer Property Description File
    /// </summary>
    [TableMetadata("PUB.munpdesc", "inc", Description = "Consumer Property Description File")]
    internal class Munpdesc
    {
        public int type { get; set; }

        public string desc_eng { get; set; } = string.Empty;

        public string desc_afr { get; set; } = string.Empty;

        /// <summary>
        /// res_bus is free text, and this class does not limit its values.
        /// </summary>
        public string res_bus { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string type = "\"type\"";
            public const string desc_eng = "\"desc-eng\"";
            public const string desc_afr = "\"desc-afr\"";
            public const string res_bus = "\"res-bus\"";
        }
    }
}
