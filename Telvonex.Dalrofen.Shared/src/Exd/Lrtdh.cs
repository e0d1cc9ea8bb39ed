/*
 * Holds one loans history row from PUB.lrtdh: int_ext, lender, loan and a seq_no, a transaction
 * date and an effective date, decimal amounts bf_bal, interest, red and capt_bal, and company.
 * Both dates default to DateTime.MinValue on a new instance, and the class computes nothing from
 * the amounts.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for lrtdh
    /// Loans History File
    /// </summary>

    [TableMetadata("PUB.lrtdh", "exd", Description = "Loans History File")]

    internal class Lrtdh
    {
        public string int_ext { get; set; } = string.Empty;

        /// <summary>
        /// Lender
        /// </summary>

        public int lender { get; set; }

        /// <summary>
        /// Loan
        /// </summary>

        public int loan { get; set; }

        /// <summary>
        /// seq_no maps to column "seq-no", while Lrdcf names its sequence column "seq".
        /// </summary>
        public int seq_no { get; set; }

        public DateTime tr_date { get; set; } = DateTime.MinValue;

        public decimal bf_bal { get; set; }

        public decimal interest { get; set; }

        public decimal red { get; set; }

        public decimal capt_bal { get; set; }

        public int company { get; set; }

        public DateTime eff_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Quoted, hyphenated names such as "capt-bal" and "eff-date".
        /// </summary>
        internal static class Columns
        {
            public const string int_ext = "\"int-ext\"";
            public const string lender = "\"lender\"";
            public const string loan = "\"loan\"";
            public const string seq_no = "\"seq-no\"";
            public const string tr_date = "\"tr-date\"";
            public const string bf_bal = "\"bf-bal\"";
            public const string interest = "\"interest\"";
            public const string red = "\"red\"";
            public const string capt_bal = "\"capt-bal\"";
            public const string company = "\"company\"";
            public const string eff_date = "\"eff-date\"";
        }
    }
}
