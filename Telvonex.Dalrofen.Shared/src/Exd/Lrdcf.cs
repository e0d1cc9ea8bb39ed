/*
 * Holds one loan register transaction row from PUB.lrdcf. It carries int_ext, lender and loan
 * fields, an amount, vote_dr and vote_cr values, batch and sequence numbers, company, and a
 * currency code with an exchange rate and currency amount. The class only carries values; it
 * converts no amounts between currencies.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.lrdcf
    /// Loan Register - Transaction File For Capital Adjustment
    /// </summary>

    [TableMetadata("PUB.lrdcf", "exd", Description = "Loan Register - Transaction File For Capital Adjus")]

    internal class Lrdcf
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
        /// Transaction Amount
        /// </summary>

        public decimal amt { get; set; }

        public decimal vote_dr { get; set; }

        public decimal vote_cr { get; set; }

        public int b_no { get; set; }

        /// <summary>
        /// Transaction Sequence Number
        /// </summary>

        public int seq { get; set; } 

        public int company { get; set; }

        public string curr_code { get; set; } = string.Empty;

        public decimal xchg_rate { get; set; }

        public decimal curr_amount { get; set; }

        /// <summary>
        /// Most names are quoted and hyphenated, but curr_code, xchg_rate and curr_amount keep
        /// their underscores inside the quotes. Those three columns must not be rewritten with
        /// hyphens.
        /// </summary>
        internal static class Columns
        {
            public const string int_ext = "\"int-ext\"";
            public const string lender = "\"lender\"";
            public const string loan = "\"loan\"";
            public const string amt = "\"amt\"";
            public const string vote_dr = "\"vote-dr\"";
            public const string vote_cr = "\"vote-cr\"";
            public const string b_no = "\"b-no\"";
            public const string seq = "\"seq\"";
            public const string company = "\"company\"";
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
