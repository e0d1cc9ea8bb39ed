/*
 * Maps one PUB.munatt row: account, amounts, transaction number and date, reference and event
 * text, and identity and currency fields. Beside the usual Columns constants, it has a MaxWidths
 * class giving character limits for six string properties. Nothing in this class applies those
 * limits.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Debtors Attorney History File. (Attorney Hand Over History) [Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.munatt", "inc", Description = "Debtors Attorney History File. (Attorney Hand Over History)")]
    internal class Munatt
    {
        /// <summary>
        /// For example, a ref of 25 characters is over the limit of 20 here, yet the property still
        /// accepts it, since the setters store values as given.
        /// </summary>
        internal static class MaxWidths
        {
            /// <summary>
            /// The @ prefix is needed because ref is a C# keyword; the name itself is still ref.
            /// </summary>
            public const int @ref = 20;
            public const int ref_id = 2;
            public const int evt = 6;
            public const int id_no = 30;
            public const int code = 8;
            public const int curr_code = 8;
        }
        internal static class Columns
        {
            public const string acc = "\"acc\"";
            public const string amt = "\"amt\"";
            public const string bmf_type = "\"bmf-type\"";
            public const string dt = "\"dt\"";
            public const string @ref = "\"ref\"";
            public const string ref_id = "\"ref-id\"";
            public const string seq_no = "\"seq-no\"";
            public const string tr_date = "\"tr-date\"";
            public const string tr_no = "\"tr-no\"";
            public const string vat_amt = "\"vat-amt\"";
            public const string evt = "\"evt\"";
            public const string id_no = "\"id-no\"";
            public const string company = "\"company\"";
            public const string code = "\"code\"";
            /// <summary>
            /// These three quoted names keep underscores, such as curr_code rather than curr-code,
            /// unlike the hyphenated names above. Do not rewrite them to the hyphen pattern.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
        public decimal acc { get; set; }
        public decimal amt { get; set; }
        public int    bmf_type { get; set; }
        public int    dt { get; set; }
        /// <summary>
        /// Uses the same @ escape as the constants, so C# code reads it as x.@ref.
        /// </summary>
        public string @ref { get; set; } = String.Empty;
        public string ref_id { get; set; } = String.Empty;
        public int    seq_no { get; set; }
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public int    tr_no { get; set; }
        public decimal vat_amt { get; set; }
        public string evt { get; set; } = String.Empty;
        public string id_no { get; set; } = String.Empty;
        public int    company { get; set; }
        public string code { get; set; } = String.Empty;
        public string curr_code { get; set; } = String.Empty;
        /// <summary>
        /// curr_amount is not derived here from amt and xchg_rate; each is stored as loaded.
        /// </summary>
        public decimal xchg_rate { get; set; }
        public decimal curr_amount { get; set; }
    }
}
