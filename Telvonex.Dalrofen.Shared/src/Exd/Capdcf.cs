#nullable enable
using System;
using System.ComponentModel;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     Capex Transaction Capture File
    /// </summary>
    [TableMetadata("PUB.capdcf", "exd",Description="Capex Transaction Capture File")]
    internal class Capdcf
    {
        /// <summary>
        ///     Batch number. (Batch Number)
        /// </summary>
        public int batch_no { get; set; }

        /// <summary>
        ///     DCF amount. (DCF Amount)
        /// </summary>
        public decimal dcf_amount { get; set; }

        /// <summary>
        ///     DCF date. (DCF Date)
        /// </summary>
        public DateTime dcf_date { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     Account number. (Account Number)
        /// </summary>
        public decimal acct_no { get; set; }

        /// <summary>
        ///     DCF narration. (DCF Narration)
        /// </summary>
        public string dcf_narrat { get; set; } = string.Empty;

        /// <summary>
        ///     DCF reference. (DCF Reference)
        /// </summary>
        public string dcf_refer { get; set; } = string.Empty;

        /// <summary>
        ///     DCF sequence number. (DCF Sequence Number)
        /// </summary>
        public int dcf_seq_no { get; set; }

        /// <summary>
        ///     Company. (Company)
        /// </summary>
        public int company { get; set; }

        /// <summary>
        ///     Transaction type code. (Transaction type code)
        /// </summary>
        public int tran_type { get; set; }

        /// <summary>
        ///     Department code. (Department Code)
        /// </summary>
        public int dept_code { get; set; }

        /// <summary>
        ///     Item number. (Item Number)
        /// </summary>
        public int item_num { get; set; }

        /// <summary>
        ///     Authorisation reference. (Authorisation Reference)
        /// </summary>
        public string auth_ref { get; set; } = string.Empty;

        /// <summary>
        ///     curr_code. (Transaction Currency code)
        /// </summary>
        public string curr_code { get; set; } = string.Empty;

        /// <summary>
        ///     xchg_rate. (Exchange Rate)
        /// </summary>
        public decimal xchg_rate { get; set; }

        /// <summary>
        ///     curr_amount. (Current Amount)
        /// </summary>
        public decimal curr_amount { get; set; }

        /// <summary>
        /// Quoted column names for the capex capture table, which is PUB.capdcf even though the
        /// file is named Capddf.
        /// </summary>
        internal static class Columns
        {
            public const string batch_no = @"""batch-no""";
            public const string dcf_amount = @"""dcf-amount""";
            public const string dcf_date = @"""dcf-date""";
            public const string acct_no = @"""acct-no""";
            public const string dcf_narrat = @"""dcf-narrat""";
            public const string dcf_refer = @"""dcf-refer""";
            public const string dcf_seq_no = @"""dcf-seq-no""";
            public const string company = @"""company""";
            public const string tran_type = @"""tran-type""";
            public const string dept_code = @"""dept-code""";
            public const string item_num = @"""item-num""";
            public const string auth_ref = @"""auth-ref""";
            /// <summary>
            /// The currency columns use underscores, while the other columns use hyphens.
            /// </summary>
            public const string curr_code = @"""curr_code""";
            public const string xchg_rate = @"""xchg_rate""";
            public const string curr_amount = @"""curr_amount""";
        }
    }
}
