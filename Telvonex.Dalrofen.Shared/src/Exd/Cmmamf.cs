#nullable enable
using System;
using System.ComponentModel;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     Order Masterfile. (Orders Header Records)
    /// </summary>
    [TableMetadata("PUB.cmmamf", "exd",Description="Order Masterfile. (Orders Header Records)")]
    internal class Cmmamf
    {
        /// <summary>
        ///     Purchase order Number. (Order Number)
        /// </summary>
        public int order_no { get; set; }

        /// <summary>
        ///     Not used anymore. (Supplier)
        /// </summary>
        public int supplier { get; set; }

        /// <summary>
        ///     Order date valid for the order entered. (Order Date)
        /// </summary>
        public DateTime ord_date { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     Description of the Order. (Order Description)
        /// </summary>
        public string ord_desc { get; set; } = string.Empty;

        /// <summary>
        ///     Order type. (Order Type)
        /// </summary>
        public string ord_type { get; set; } = string.Empty;

        /// <summary>
        ///     Not used anymore. blank space for all data. (Presently Invoices on the order)
        /// </summary>
        public string inv_status { get; set; } = string.Empty;

        /// <summary>
        ///     Company number. huge number allowed of unsigned integer 3 bytes not used anymore replaced by multi company economic institution. (Company Number)
        /// </summary>
        public int company { get; set; }

        /// <summary>
        ///     Not used anymore defaulted to branch 1 Head office. (Branch Code)
        /// </summary>
        public int br_code { get; set; }

        /// <summary>
        ///     Passcode to fast retrieve requisition from Requisition Order File (Fprofs)  by Buyer Code. (Buyer's Password)
        /// </summary>
        public string pass_code { get; set; } = string.Empty;

        /// <summary>
        ///     Not Validated memo at PO header level. (Previously used comments)
        /// </summary>
        public string comments { get; set; } = string.Empty;

        /// <summary>
        ///     Not validated supplier contact person. (Contact Person)
        /// </summary>
        public string contact { get; set; } = string.Empty;

        /// <summary>
        ///     Not Validated supplier fax number. (Supplier's Fax)
        /// </summary>
        public string fax_no { get; set; } = string.Empty;

        /// <summary>
        ///     User post using. (User Code)
        /// </summary>
        public string capt_code { get; set; } = string.Empty;

        /// <summary>
        ///     not used anymore. (Authorisation Code)
        /// </summary>
        public string auth_code { get; set; } = string.Empty;

        /// <summary>
        ///     Not used. (Date Captured)
        /// </summary>
        public DateTime capt_date { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     Not used. (Time Captured)
        /// </summary>
        public string capt_time { get; set; } = string.Empty;

        /// <summary>
        ///     Not Used. (Order printed Indicator)
        /// </summary>
        public bool printed { get; set; }

        /// <summary>
        ///     Not used delivery date. (Requested Delivery Date)
        /// </summary>
        public DateTime deliv_date { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     digits 2-#: default for tenders, hint: department code from tenders catalog file. (Requisition  Procurement Type)
        /// </summary>
        public string pr_type { get; set; } = string.Empty;

        /// <summary>
        ///     Requisition Static code used when generatign purchase order to indicate the 'suggetsed' order type for processing. (Requisition Order Type)
        /// </summary>
        public string req_type { get; set; } = string.Empty;

        /// <summary>
        ///     tender code. (Tender Code)
        /// </summary>
        public string ten_type { get; set; } = string.Empty;

        /// <summary>
        ///     Not used anmore. (Tender Reference Number)
        /// </summary>
        public string ten_reference { get; set; } = string.Empty;

        /// <summary>
        ///     Requisition Type code.  Requisition Number. (Requisition Number)
        /// </summary>
        public int req_no { get; set; }

        /// <summary>
        /// Quoted column names for the order header table. The order of entries differs from the
        /// property order, but only the names matter.
        /// </summary>
        internal static class Columns
        {
            public const string order_no = @"""order-no""";
            public const string supplier = @"""supplier""";
            public const string ord_date = @"""ord-date""";
            public const string ord_desc = @"""ord-desc""";
            public const string ord_type = @"""ord-type""";
            public const string inv_status = @"""inv-status""";
            public const string company = @"""company""";
            public const string br_code = @"""br-code""";
            public const string pass_code = @"""pass-code""";
            public const string comments = @"""comments""";
            public const string contact = @"""contact""";
            public const string fax_no = @"""fax-no""";
            public const string capt_code = @"""capt-code""";
            public const string auth_code = @"""auth-code""";
            public const string capt_date = @"""capt-date""";
            public const string capt_time = @"""capt-time""";
            public const string printed = @"""printed""";
            public const string deliv_date = @"""deliv-date""";
            public const string pr_type = @"""pr-type""";
            public const string req_type = @"""req-type""";
            /// <summary>
            /// req_no and the tender columns are listed in a different order from the properties.
            /// Match entries by name, not by position.
            /// </summary>
            public const string req_no = @"""req-no""";
            public const string ten_type = @"""ten-type""";
            public const string ten_reference = @"""ten-reference""";
        }
    }
}
