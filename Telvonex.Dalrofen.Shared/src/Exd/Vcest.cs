/*
 * Holds one row of the PUB.vcest table and adds one computed property, bud_ptrValues, which parses
 * the semicolon-separated bud_ptr text into decimals on each read. Only stored fields get a
 * constant in the nested Columns class, whose quoted names swap underscores for hyphens.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.vcest", "exd", Description = "Annual Estimate File")]
    internal class Vcest
    {
        public int type { get; set; }
        public int code { get; set; }
        public int yr { get; set; }
        public decimal ann_bud { get; set; }
        public int exp_type { get; set; }
        public string bud_ptr { get; set; } = string.Empty;
        /// <summary>
        /// Rebuilt from bud_ptr on every read. Null or empty text gives an empty list, and a
        /// whitespace-only entry, a "?" or an entry that fails to parse gives 0. Parsing uses
        /// NumberStyles.Number in the invariant culture, so " 1,250.5 " becomes 1250.5, "-3"
        /// becomes -3 and "1.2.3" becomes 0. Empty segments are removed, so "4;;6" gives [4, 6],
        /// not [4, 0, 6].
        /// </summary>
        public List<decimal> bud_ptrValues => !string.IsNullOrEmpty(bud_ptr)
            ? bud_ptr.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?"
                        ? 0m
                        : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m)
                    .ToList()
            : new List<decimal>();
        public int est_kilo { get; set; }
        public int company { get; set; }
        public decimal adj_bud { get; set; }
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        public decimal gl_acct { get; set; }
        public string idp_prog { get; set; } = string.Empty;
        /// <summary>
        /// proj_no is an int, unlike the text codes around it, so it defaults to 0 rather than an
        /// empty string.
        /// </summary>
        public int proj_no { get; set; }
        public string alloc { get; set; } = string.Empty;
        public string vat_type { get; set; } = string.Empty;
        /// <summary>
        /// bud_ptrValues has no constant here because it is computed rather than read from a
        /// column.
        /// </summary>
        internal static class Columns
        {
            public const string type = "\"type\"";
            public const string code = "\"code\"";
            public const string yr = "\"yr\"";
            public const string ann_bud = "\"ann-bud\"";
            public const string exp_type = "\"exp-type\"";
            public const string bud_ptr = "\"bud-ptr\"";
            public const string est_kilo = "\"est-kilo\"";
            public const string company = "\"company\"";
            public const string adj_bud = "\"adj-bud\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            public const string gl_acct = "\"gl-acct\"";
            public const string idp_prog = "\"idp-prog\"";
            public const string proj_no = "\"proj-no\"";
            public const string alloc = "\"alloc\"";
            public const string vat_type = "\"vat-type\"";      
        }
    }
}
