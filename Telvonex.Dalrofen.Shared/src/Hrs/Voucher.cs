/*
 * Models the PUB.voucher table with nineteen columns. Columns holds each quoted, hyphenated column
 * name, and a property with the matching name holds its value. Strings start empty, bools false,
 * numbers 0, and the three dates at DateTime.MinValue.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.voucher", "hrs",
     Description = "Voucher table NOT USED")]
    internal class Voucher
    {
        internal static class Columns
        {
            public const string emp_code = "\"emp-code\"";
            public const string voucher_no = "\"voucher-no\"";
            public const string type = "\"type\"";
            public const string issue_date = "\"issue-date\"";
            public const string issued_to = "\"issued-to\"";
            public const string cancelled = "\"cancelled\"";
            public const string cancelled_reason = "\"cancelled-reason\"";
            public const string date_used = "\"date-used\"";
            public const string supplier_code = "\"supplier-code\"";
            public const string invoice_no = "\"invoice-no\"";
            public const string invoice_amount = "\"invoice-amount\"";
            public const string order_no = "\"order-no\"";
            public const string route = "\"route\"";
            public const string ticket_ref = "\"ticket-ref\"";
            public const string comments = "\"comments\"";
            public const string traveller = "\"traveller\"";
            public const string dep_code = "\"dep-code\"";
            public const string upgrade = "\"upgrade\"";
            public const string expiry_date = "\"expiry-date\"";
        }
        public int emp_code { get; set; }
        public int voucher_no { get; set; }
        public string type { get; set; } = string.Empty;
        public DateTime issue_date { get; set; } = DateTime.MinValue;
        public string issued_to { get; set; } = string.Empty;
        /// <summary>
        /// cancelled is a bool, with cancelled_reason as free text beside it. The class itself does
        /// not require a reason when the flag is set.
        /// </summary>
        public bool cancelled { get; set; }
        public string cancelled_reason { get; set; } = string.Empty;
        public DateTime date_used { get; set; } = DateTime.MinValue;
        /// <summary>
        /// invoice_amount is an int, so it holds whole numbers only.
        /// </summary>
        public int supplier_code { get; set; }
        /// <summary>
        /// invoice_no, order_no and ticket_ref are strings, so they keep any letters or leading
        /// zeros in the stored values.
        /// </summary>
        public string invoice_no { get; set; } = string.Empty;
        public int invoice_amount { get; set; }
        public string order_no { get; set; } = string.Empty;
        public string route { get; set; } = string.Empty;
        public string ticket_ref { get; set; } = string.Empty;
        public string comments { get; set; } = string.Empty;
        public string traveller { get; set; } = string.Empty;
        public string dep_code { get; set; } = string.Empty;
        /// <summary>
        /// upgrade and cancelled are the only bools, and both start false.
        /// </summary>
        public bool upgrade { get; set; }
        public DateTime expiry_date { get; set; } = DateTime.MinValue;
    }
}
