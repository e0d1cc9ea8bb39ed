/*
 * Maps a PUB.progui row of GUI settings: wrx, image and ocx path strings, the main image and icon
 * names, and an int company. Every string defaults to empty.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// GUI Parameters
    /// </summary>
    [TableMetadata("PUB.progui", "promun", Description = "GUI Parameters")]
    internal class Progui
    {
        public string wrx_path { get; set; } = string.Empty;
        public string image_path { get; set; } = string.Empty;
        public string ocx_path { get; set; } = string.Empty;
        public string main_image { get; set; } = string.Empty;
        public string main_icon { get; set; } = string.Empty;
        public int company { get; set; }

        /// <summary>
        /// Every underscore name maps to a quoted, hyphenated column, for example main_icon to
        /// "main-icon". company is only quoted.
        /// </summary>
        internal static class Columns
        {
            public const string wrx_path = "\"wrx-path\"";
            public const string image_path = "\"image-path\"";
            public const string ocx_path = "\"ocx-path\"";
            public const string main_image = "\"main-image\"";
            public const string main_icon = "\"main-icon\"";
            public const string company = "\"company\"";
        }
    }
}
