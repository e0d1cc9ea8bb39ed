/*
 * Holds one batch-header row of the PUB.crdtcf table as settable properties, with the quoted
 * column names kept in Columns.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.crdtcf", "exd", Description = "Creditors Batch Header. (Creditors Batch Header File)")]
    internal class Crdtcf
    {
        public int batch_no { get; set; }
        public int br_code { get; set; }
        public int type { get; set; }
        /// <summary>
        /// batch_total, comp_total and no_trans are stored as given; the class does not compute or
        /// check any of them against the others.
        /// </summary>
        public decimal batch_total { get; set; }
        public decimal comp_total { get; set; }
        public int no_trans { get; set; }
        /// <summary>
        /// batch_status is free text that starts empty, and no allowed values are enforced here.
        /// </summary>
        public string batch_status { get; set; } = string.Empty;
        public int bank_common { get; set; }
        public int period { get; set; }
        /// <summary>
        /// batch_date defaults to DateTime.MinValue when not set.
        /// </summary>
        public DateTime batch_date { get; set; } = DateTime.MinValue;
        public int company { get; set; }
        public string signon { get; set; } = string.Empty;

        /// <summary>
        /// Names are hyphenated and quoted, so bank_common maps to "bank-common" and no_trans to
        /// "no-trans".
        /// </summary>
        internal static class Columns
        {
            public const string batch_no = "\"batch-no\"";
            public const string br_code = "\"br-code\"";
            public const string type = "\"type\"";
            public const string batch_total = "\"batch-total\"";
            public const string comp_total = "\"comp-total\"";
            public const string no_trans = "\"no-trans\"";
            public const string batch_status = "\"batch-status\"";
            public const string bank_common = "\"bank-common\"";
            public const string period = "\"period\"";
            public const string batch_date = "\"batch-date\"";
            public const string company = "\"company\"";
            public const string signon = "\"signon\"";
        }
    }
}
