/*
 * Maps one row of table PUB.iglbdcf: a batch_no and seq_no with an account, a decimal amount, text
 * fields and an integer period. Every string property starts as empty rather than null. Columns
 * holds each column's name in double quotes, with hyphens such as batch-no where the properties
 * use underscores.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglbdcf", "exd", Description = "General Ledger Virement Transaction File")]
    internal class Iglbdcf
    {
        #region Properties
        /// <summary>
        /// An int, the same type as batch_no in Iglbtcf, Iglbtf and Igldcf.
        /// </summary>
        public int batch_no { get; set; }
        public int seq_no { get; set; }
        /// <summary>
        /// A string here, unlike the decimal acct_no in Iglabf and Iglamf, so a value from this
        /// table needs parsing or formatting before it can be compared with those.
        /// </summary>
        public string acct_no { get; set; } = string.Empty;
        public decimal amount { get; set; }
        public string reference { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        public int company { get; set; }
        public string rec_status { get; set; } = string.Empty;
        public string flag { get; set; } = string.Empty;
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        public int period { get; set; }
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string batch_no = "\"batch-no\"";
            public const string seq_no = "\"seq-no\"";
            public const string acct_no = "\"acct-no\"";
            public const string amount = "\"amount\"";
            public const string reference = "\"reference\"";
            public const string description = "\"description\"";
            public const string company = "\"company\"";
            public const string rec_status = "\"rec-status\"";
            public const string flag = "\"flag\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            public const string period = "\"period\"";
        }
        #endregion
    }
}
