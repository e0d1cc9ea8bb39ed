/*
 * Models a row of the PUB.budcstpar table in the hrs group as a mutable property bag. It holds an
 * int budget year and item code, plus six text fields that start as empty strings, so a new
 * instance never holds null text. The nested Columns class pairs each property with its quoted
 * column name, so query code can name a column without retyping the hyphenated spelling.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    ///     budcstpar. (Budget records from paycstpar table)
    /// </summary>
    [Metadata.TableMetadata("PUB.budcstpar", "hrs", Description = "budcstpar. (Budget records from paycstpar table)")]
    internal class Budcstpar
    {
        /// <summary>Field: byear</summary>
        public int byear                         { get; set; }

        /// <summary>Field: etype</summary>
        public string etype                      { get; set; } = string.Empty;

        /// <summary>Field: item-code</summary>
        public int item_code                     { get; set; }

        /// <summary>Field: gl-prefix</summary>
        public string gl_prefix                  { get; set; } = string.Empty;

        /// <summary>Field: gl-suffix</summary>
        public string gl_suffix                  { get; set; } = string.Empty;

        /// <summary>Field: m2-suffix</summary>
        public string m2_suffix                  { get; set; } = string.Empty;

        /// <summary>Field: department</summary>
        public string department                { get; set; } = string.Empty;

        /// <summary>Field: add-suffix</summary>
        public string add_suffix                 { get; set; } = string.Empty;

        /// <summary>
        /// Column names are wrapped in double quotes because the stored names contain hyphens,
        /// which an unquoted SQL identifier would read as a minus sign. Each property name swaps
        /// that hyphen for an underscore.
        /// </summary>
        internal static class Columns
        {
            public const string byear = "\"byear\"";
            public const string etype = "\"etype\"";
            public const string item_code = "\"item-code\"";
            public const string gl_prefix = "\"gl-prefix\"";
            public const string gl_suffix = "\"gl-suffix\"";
            public const string m2_suffix = "\"m2-suffix\"";
            public const string department = "\"department\"";
            public const string add_suffix = "\"add-suffix\"";
        }
    }
}
