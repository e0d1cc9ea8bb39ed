/*
 * Models a row of PUB.budfunc: an int budget year and function, a text description, and the text
 * fields gl-prefix, gl-suffix, add-prefix and m2-suffix. All five text fields start as empty
 * strings and both ints start at zero.
 */
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    ///     Budget Function
    /// </summary>
    [Metadata.TableMetadata("PUB.budfunc", "hrs", Description = "Budget Function")]
    internal class Budfunc
    {
        /// <summary>Field: byear</summary>
        public int byear                         { get; set; }

        /// <summary>Field: func-descr</summary>
        public string func_descr                { get; set; } = string.Empty;

        /// <summary>Field: function</summary>
        public int function                      { get; set; }

        /// <summary>Field: gl-prefix</summary>
        public string gl_prefix                  { get; set; } = string.Empty;

        /// <summary>Field: gl-suffix</summary>
        public string gl_suffix                  { get; set; } = string.Empty;

        /// <summary>Field: add-prefix</summary>
        public string add_prefix                 { get; set; } = string.Empty;

        /// <summary>Field: m2-suffix</summary>
        public string m2_suffix                  { get; set; } = string.Empty;

        /// <summary>
        /// Constants list function ahead of func_descr, unlike the property order, so nothing here
        /// should be read by position. Each constant is the quoted column name for the property of
        /// the same name.
        /// </summary>
        internal static class Columns
        {
            public const string byear = "\"byear\"";
            public const string function = "\"function\"";
            public const string func_descr = "\"func-descr\"";
            public const string gl_prefix = "\"gl-prefix\"";
            public const string gl_suffix = "\"gl-suffix\"";
            public const string add_prefix = "\"add-prefix\"";
            public const string m2_suffix = "\"m2-suffix\"";
        }
    }
}
