/*
 * Maps a PUB.cmydcf order line row to a class with one property per column, and the nested Columns
 * class gives the double-quoted, hyphenated column name for each property under the same name. Its
 * order_year, order_no and seq_no ints share names with the header fields on Cmyamf. Several
 * values come in groups, such as current, invoiced and original quantities and amounts, plus VAT
 * amount, percentage and invoiced VAT. The class computes none of these from the others, so each
 * must be set on its own. Unset numbers read as zero and strings as empty.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.cmydcf", "exd", Description = "Order Lines. (Future Order Lines File)")]
    internal class Cmydcf
    {
        /// <summary>
        /// order_year and order_no match the int fields of the same names on Cmyamf, with seq_no
        /// added to them.
        /// </summary>
        public int order_year { get; set; }
        public int order_no { get; set; }
        public int seq_no { get; set; }
        /// <summary>
        /// The quantities (qty, inv_qty, orig_qty) are ints, while the matching amounts (amt,
        /// inv_amt, orig_amt) are decimals.
        /// </summary>
        public int qty { get; set; }
        public string alloc { get; set; } = string.Empty;
        public int whse { get; set; }
        public string stk_code { get; set; } = string.Empty;
        public decimal amt { get; set; }
        public string descrip { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to false, so an unset line reads as not invoiced.
        /// </summary>
        public bool invoiced { get; set; }
        public string ord_type { get; set; } = string.Empty;
        public decimal inv_amt { get; set; }
        public int inv_qty { get; set; }
        public int orig_qty { get; set; }
        public decimal orig_amt { get; set; }
        public int dw_no { get; set; }
        public int sanction_no { get; set; }
        public int activity { get; set; }
        public string cap_inv { get; set; } = string.Empty;
        /// <summary>
        /// vat_amt, vat_perc and inv_vat are separate decimals; nothing here recomputes one from
        /// another when one changes.
        /// </summary>
        public decimal vat_amt { get; set; }
        public int company { get; set; }
        public int scheme { get; set; }
        /// <summary>
        /// acc is a decimal, as is gl_acct further down; both are numeric, not text codes.
        /// </summary>
        public decimal acc { get; set; }
        public int pay_no { get; set; }
        public decimal gl_acct { get; set; }
        public int vc_type { get; set; }
        public int vc_code { get; set; }
        public string unit_desc { get; set; } = string.Empty;
        public int mun_dt { get; set; }
        /// <summary>
        /// quote_number is a string, unlike the decimal qmf_no on Cmmqdf and Cmmqmf.
        /// </summary>
        public string quote_number { get; set; } = string.Empty;
        public decimal vat_perc { get; set; }
        public decimal inv_vat { get; set; }
        public string reason { get; set; } = string.Empty;
        /// <summary>
        /// The seven strings from nproject to nitem also appear with the same names on Cmmrcf and
        /// Crdacf.
        /// </summary>
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string order_year = "\"order-year\"";
            public const string order_no = "\"order-no\"";
            public const string seq_no = "\"seq-no\"";
            public const string qty = "\"qty\"";
            public const string alloc = "\"alloc\"";
            public const string whse = "\"whse\"";
            public const string stk_code = "\"stk-code\"";
            public const string amt = "\"amt\"";
            public const string descrip = "\"descrip\"";
            public const string invoiced = "\"invoiced\"";
            public const string ord_type = "\"ord-type\"";
            public const string inv_amt = "\"inv-amt\"";
            public const string inv_qty = "\"inv-qty\"";
            public const string orig_qty = "\"orig-qty\"";
            public const string orig_amt = "\"orig-amt\"";
            public const string dw_no = "\"dw-no\"";
            public const string sanction_no = "\"sanction-no\"";
            public const string activity = "\"activity\"";
            public const string cap_inv = "\"cap-inv\"";
            public const string vat_amt = "\"vat-amt\"";
            public const string company = "\"company\"";
            public const string scheme = "\"scheme\"";
            public const string acc = "\"acc\"";
            public const string pay_no = "\"pay-no\"";
            public const string gl_acct = "\"gl-acct\"";
            public const string vc_type = "\"vc-type\"";
            public const string vc_code = "\"vc-code\"";
            public const string unit_desc = "\"unit-desc\"";
            public const string mun_dt = "\"mun-dt\"";
            /// <summary>
            /// vat_perc comes before quote_number among the constants, the reverse of the property
            /// order, so pair them by name.
            /// </summary>
            public const string vat_perc = "\"vat-perc\"";
            public const string quote_number = "\"quote-number\"";
            public const string inv_vat = "\"inv-vat\"";
            public const string reason = "\"reason\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
        }
    }
}
