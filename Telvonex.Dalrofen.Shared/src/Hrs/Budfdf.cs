/*
 * Models a row of PUB.budfdf as a flat record of sixteen fields: seven decimal amounts, six int
 * fields and three text fields. Numeric fields start at zero and text fields at an empty string,
 * so an unsaved instance never carries null. Columns maps each property to its quoted column name.
 */
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    ///     Budget Financial Details File
    /// </summary>
    [Metadata.TableMetadata("PUB.budfdf", "hrs", Description = "Budget Financial Details File")]
    internal class Budfdf
    {
        /// <summary>Field: adj-tp</summary>
        public decimal adj_tp                    { get; set; }

        /// <summary>Field: amt-tp</summary>
        public decimal amt_tp                    { get; set; }

        /// <summary>Field: arr-amt</summary>
        public decimal arr_amt                   { get; set; }

        /// <summary>Field: arr-no</summary>
        public int arr_no                        { get; set; }

        /// <summary>Field: arr-tp</summary>
        public decimal arr_tp                    { get; set; }

        /// <summary>Field: gl-acc</summary>
        public string gl_acc                     { get; set; } = string.Empty;

        /// <summary>Field: grad-nr</summary>
        public string grad_nr                    { get; set; } = string.Empty;

        /// <summary>Field: inp-tp</summary>
        public decimal inp_tp                    { get; set; }

        /// <summary>Field: item-code</summary>
        public int item_code                     { get; set; }

        /// <summary>Field: ntp</summary>
        public int ntp                           { get; set; }

        /// <summary>Field: ntt</summary>
        public int ntt                           { get; set; }

        /// <summary>Field: ref</summary>
        public string @ref                       { get; set; } = string.Empty;

        /// <summary>Field: std-amt</summary>
        public decimal std_amt                   { get; set; }

        /// <summary>Field: byear</summary>
        public int byear                         { get; set; }

        /// <summary>Field: ytd-amt</summary>
        public decimal ytd_amt                   { get; set; }

        /// <summary>Field: period</summary>
        public int period                        { get; set; }

        /// <summary>
        /// Every name is a quoted identifier, so hyphens such as the one in ytd-amt stay inside the
        /// name instead of being parsed as subtraction. A constant and its property are separate
        /// literals, so renaming a column means changing both.
        /// </summary>
        internal static class Columns
        {
            public const string adj_tp = "\"adj-tp\"";
            public const string amt_tp = "\"amt-tp\"";
            public const string arr_amt = "\"arr-amt\"";
            public const string arr_no = "\"arr-no\"";
            public const string arr_tp = "\"arr-tp\"";
            public const string gl_acc = "\"gl-acc\"";
            public const string grad_nr = "\"grad-nr\"";
            public const string inp_tp = "\"inp-tp\"";
            public const string item_code = "\"item-code\"";
            public const string ntp = "\"ntp\"";
            public const string ntt = "\"ntt\"";
            public const string @ref = "\"ref\"";
            public const string std_amt = "\"std-amt\"";
            /// <summary>
            /// byear and period also appear in Budper, with the same quoted spellings.
            /// </summary>
            public const string byear = "\"byear\"";
            public const string ytd_amt = "\"ytd-amt\"";
            public const string period = "\"period\"";
        }
    }
}
