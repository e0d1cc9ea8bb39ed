/*
 * Models a row of PUB.budper: a decimal budget amount and percent recorded against a grad-nr, item
 * code, budget year and period. It also has two separate text account fields, gl-acc and gl-acct.
 * Numbers start at zero and text at empty strings.
 */
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    ///     Budget Period Record
    /// </summary>
    [Metadata.TableMetadata("PUB.budper", "hrs", Description = "Budget Period Record")]
    internal class Budper
    {
        /// <summary>Field: budget-amt</summary>
        public decimal budget_amt                { get; set; }

        /// <summary>Field: grad-nr</summary>
        public string grad_nr                    { get; set; } = string.Empty;

        /// <summary>Field: item-code</summary>
        public int item_code                     { get; set; }

        /// <summary>Field: percent</summary>
        public decimal percent                   { get; set; }

        /// <summary>Field: gl-acc</summary>
        public string gl_acc                     { get; set; } = string.Empty;

        /// <summary>Field: byear</summary>
        public int byear                         { get; set; }

        /// <summary>Field: period</summary>
        public int period                        { get; set; }

        /// <summary>Field: gl-acct</summary>
        public string gl_acct                    { get; set; } = string.Empty;

        /// <summary>
        /// Each constant wraps the hyphenated column name in double quotes so it is read as one
        /// identifier.
        /// </summary>
        internal static class Columns
        {
            public const string budget_amt = "\"budget-amt\"";
            public const string grad_nr = "\"grad-nr\"";
            public const string item_code = "\"item-code\"";
            public const string percent = "\"percent\"";
            /// <summary>
            /// gl_acc and gl_acct differ by one letter and map to distinct columns, gl-acc and
            /// gl-acct; pick the constant that matches the property being read.
            /// </summary>
            public const string gl_acc = "\"gl-acc\"";
            public const string byear = "\"byear\"";
            public const string period = "\"period\"";
            public const string gl_acct = "\"gl-acct\"";
        }
    }
}
