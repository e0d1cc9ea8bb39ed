/*
 * Maps one row of PUB.municf, the income code masterfile, to properties, with Columns giving each
 * property's quoted column name. Its only logic is tdescValues, which reads the
 * semicolon-separated tdesc text as a list.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DTOs = System.ComponentModel.DataAnnotations.Schema;
using META = Telvonex.Dalrofen.Shared.Metadata;
namespace Telvonex.Dalrofen.Shared.Entities.Rec // Income Code Masterfile. (Income Code File)
{
    [META.TableMetadata("PUB.municf", "rec",
        Description = "Income Code Masterfile. (Income Code File)")]
    internal class Municf
    {
        #region " Columns constants generator "
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string desc_eng = "\"desc-eng\"";
            public const string desc_afr = "\"desc-afr\"";
            public const string bmf_type = "\"bmf-type\"";
            public const string inc_type = "\"inc-type\"";
            public const string alloc = "\"alloc\"";
            public const string tdesc = "\"tdesc\"";
            public const string std_amt = "\"std-amt\"";
            public const string vat = "\"vat\"";
            public const string bnk_acc = "\"bnk-acc\"";
            public const string bank = "\"bank\"";
            public const string gl_alloc = "\"gl-alloc\"";
        }
        #endregion
        #region " Fields "
        public string code { get; set; } = string.Empty;
        public string desc_eng { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
        public int bmf_type { get; set; }
        public string inc_type { get; set; } = string.Empty;
        public decimal alloc { get; set; }
        public string tdesc { get; set; } = string.Empty;
        /// <summary>
        /// This value is computed from tdesc on each read and has no column of its own. It builds a
        /// new list every time, so changes made to the list do not flow back into tdesc. For
        /// example, "A;?; ;;B" splits into A, ?, a space and B (the empty slot between the two
        /// semicolons is dropped) and maps to A, empty, empty, B. Blank or "?" entries therefore
        /// keep their positions, but true gaps do not.
        /// </summary>
        public List<string> tdescValues
        {
            get
            {
                // A null or empty tdesc gives an empty list rather than a list holding one empty
                // entry.
                if (string.IsNullOrEmpty(tdesc))
                    return [];

                return [.. tdesc
                    .Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? string.Empty : s)];
            }
        }
        public decimal std_amt { get; set; }
        public decimal vat { get; set; }
        public decimal bnk_acc { get; set; }
        public int bank { get; set; }
        public string gl_alloc { get; set; } = string.Empty;
        #endregion
    }
}
