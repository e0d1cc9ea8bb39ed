#nullable enable
using System;
using System.ComponentModel;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     Order Lines. (Order Lines File)
    /// </summary>
    [TableMetadata("PUB.cmmdcf", "exd",Description="Order Lines. (Order Lines File)")]
    internal class Cmmdcf
    {
        /// <summary>
        ///     Data Base Version 2 as old version. New version for main line item accounting on order line". (Allocation Code)
        /// </summary>
        public string alloc { get; set; } = string.Empty;

        /// <summary>
        ///     Order Number Key 1. (Order Number)
        /// </summary>
        public int order_no { get; set; }

        /// <summary>
        ///     line items in different detail lines for the same orders. (Sequence Number)
        /// </summary>
        public int seq_no { get; set; }

        /// <summary>
        ///     stores descriptions. (Stock Code)
        /// </summary>
        public string stk_code { get; set; } = string.Empty;

        /// <summary>
        ///     quatntity to be supplied by the vendor. (Order Quantity)
        /// </summary>
        public int qty { get; set; }

        /// <summary>
        ///     Not Used anymore. 0 in all cases. (Stores Location)
        /// </summary>
        public int whse { get; set; }

        /// <summary>
        ///     same as orig_amt. (Order Amount)
        /// </summary>
        public decimal amt { get; set; }

        /// <summary>
        ///     manual description in the system. (Order Line Description)
        /// </summary>
        public string descrip { get; set; } = string.Empty;

        /// <summary>
        ///     Because this is at line item level not all lines can be invoiced 1 or Y. (Invoiice Indicator)
        /// </summary>
        public bool invoiced { get; set; }

        /// <summary>
        ///     held in type field for consistency where the first column on how the order is opened . (Order Type)
        /// </summary>
        public string ord_type { get; set; } = string.Empty;

        /// <summary>
        ///     not used anymore. was at the time when invoices were matched aganist orders. (Captured Invoice Amount)
        /// </summary>
        public decimal inv_amt { get; set; }

        /// <summary>
        ///     not used anymore. (Captured Invoice Quantity)
        /// </summary>
        public int inv_qty { get; set; }

        /// <summary>
        ///     same as qty colun. (Original Order Quantity)
        /// </summary>
        public int orig_qty { get; set; }

        /// <summary>
        ///     same as amt column. (Original Order Amount)
        /// </summary>
        public decimal orig_amt { get; set; }

        /// <summary>
        ///     withdrawal note for item bought. Where orders are issued provided their wetre cost was counted in cf. (Stores Issue No)
        /// </summary>
        public int dw_no { get; set; }

        /// <summary>
        ///     Not used anymore. Meant to link with security . (Sanction Number)
        /// </summary>
        public int sanction_no { get; set; }

        /// <summary>
        ///     not used anymore no activity costing populated dummy. (Activity)
        /// </summary>
        public int activity { get; set; }

        /// <summary>
        ///     Capital Invoices. Y for capital invoices items indicator. (Capital Invoices)
        /// </summary>
        public string cap_inv { get; set; } = string.Empty;

        /// <summary>
        ///     worked out from amt value as percentage relation is not a relation in databse. (VAT Amount)
        /// </summary>
        public decimal vat_amt { get; set; }

        /// <summary>
        ///     same as amt 20 11 2003 double booking is in order capex. (Specialiased Activity Costing)
        /// </summary>
        public string unit_desc { get; set; } = string.Empty;

        /// <summary>
        ///     Company Number.. (Company Number)
        /// </summary>
        public int company { get; set; }

        /// <summary>
        ///     Scheme used similar to account 0 for no scheme when opened. (Scheme)
        /// </summary>
        public int scheme { get; set; }

        /// <summary>
        ///     default account number similar to scheme colunm default 0 when opened. (Account)
        /// </summary>
        public decimal acc { get; set; }

        /// <summary>
        ///     Not Used anymore. (CAPEX Transaction-Type)
        /// </summary>
        public int pay_no { get; set; }

        /// <summary>
        ///     financial ledger code tied to the order 0 is dummy when not used. (General Ledger Account Number)
        /// </summary>
        public decimal gl_acct { get; set; }

        /// <summary>
        ///     Supplier Codes. 4 digits of a supplier used. (Quotation Number)
        /// </summary>
        public string quote_number { get; set; } = string.Empty;

        /// <summary>
        ///     The cost Unit Structure / Cost center. (NT-PROJECTID)
        /// </summary>
        public int vc_type { get; set; }

        /// <summary>
        ///     The cost Unit Structure / Cost center. (NT-REGIONID)
        /// </summary>
        public int vc_code { get; set; }

        /// <summary>
        ///     The cost Unit Structure / Cost center. (NT-COSTINGID)
        /// </summary>
        public int mun_dt { get; set; }

        /// <summary>
        ///     effectively VAT column duplicated from amt. (VAT Percentage)
        /// </summary>
        public decimal vat_perc { get; set; }

        /// <summary>
        ///     Reason for cancelling orders. (Reason)
        /// </summary>
        public string reason { get; set; } = string.Empty;

        /// <summary>
        ///     Not Used anymore. (Item level status)
        /// </summary>
        public decimal inv_vat { get; set; }

        /// <summary>
        ///     nt-projectid. (Project)
        /// </summary>
        public string nproject { get; set; } = string.Empty;

        /// <summary>
        ///     nt-siteid. (Region)
        /// </summary>
        public string region { get; set; } = string.Empty;

        /// <summary>
        ///     nt-costingid. (Costing)
        /// </summary>
        public string ncosting { get; set; } = string.Empty;

        /// <summary>
        ///     Fund Attribution. (Fund)
        /// </summary>
        public string fund { get; set; } = string.Empty;

        /// <summary>
        ///     Functional Attribution. (Function)
        /// </summary>
        public string function { get; set; } = string.Empty;

        /// <summary>
        ///     Project Attribution. (NFunction)
        /// </summary>
        public string nfunction { get; set; } = string.Empty;

        /// <summary>
        ///     nt-itemid. (NItem)
        /// </summary>
        public string nitem { get; set; } = string.Empty;

        /// <summary>
        ///     curr_amount. (Current amount)
        /// </summary>
        public decimal curr_amount { get; set; }

        /// <summary>
        ///     xchg_rate. (Exchange Rate)
        /// </summary>
        public decimal xchg_rate { get; set; }

        /// <summary>
        ///     curr_code. (Purchase Currency Code)
        /// </summary>
        public string curr_code { get; set; } = string.Empty;

        /// <summary>
        /// Quoted column names for the order lines table. The entry order differs from the property
        /// order, so match by name.
        /// </summary>
        internal static class Columns
        {
            public const string order_no = @"""order-no""";
            public const string seq_no = @"""seq-no""";
            public const string qty = @"""qty""";
            public const string alloc = @"""alloc""";
            public const string whse = @"""whse""";
            public const string stk_code = @"""stk-code""";
            /// <summary>
            /// amt maps to a single decimal here, unlike the semicolon list held in the advert
            /// master amt.
            /// </summary>
            public const string amt = @"""amt""";
            public const string descrip = @"""descrip""";
            public const string invoiced = @"""invoiced""";
            public const string ord_type = @"""ord-type""";
            public const string inv_amt = @"""inv-amt""";
            public const string inv_qty = @"""inv-qty""";
            public const string orig_qty = @"""orig-qty""";
            public const string orig_amt = @"""orig-amt""";
            public const string dw_no = @"""dw-no""";
            public const string sanction_no = @"""sanction-no""";
            public const string activity = @"""activity""";
            public const string cap_inv = @"""cap-inv""";
            public const string vat_amt = @"""vat-amt""";
            public const string company = @"""company""";
            public const string scheme = @"""scheme""";
            public const string acc = @"""acc""";
            public const string pay_no = @"""pay-no""";
            public const string gl_acct = @"""gl-acct""";
            public const string vc_type = @"""vc-type""";
            public const string vc_code = @"""vc-code""";
            public const string unit_desc = @"""unit-desc""";
            public const string mun_dt = @"""mun-dt""";
            public const string vat_perc = @"""vat-perc""";
            public const string quote_number = @"""quote-number""";
            public const string inv_vat = @"""inv-vat""";
            public const string reason = @"""reason""";
            public const string nproject = @"""nproject""";
            public const string region = @"""region""";
            public const string ncosting = @"""ncosting""";
            public const string fund = @"""fund""";
            /// <summary>
            /// function is quoted because it can clash with an SQL keyword.
            /// </summary>
            public const string function = @"""function""";
            public const string nfunction = @"""nfunction""";
            public const string nitem = @"""nitem""";
            /// <summary>
            /// The currency columns keep underscores, while the older line columns use hyphens.
            /// </summary>
            public const string curr_amount = @"""curr_amount""";
            public const string xchg_rate = @"""xchg_rate""";
            public const string curr_code = @"""curr_code""";
        }
    }
}
