/*
 * Holds one row of PUB.lrgltr: a dated ledger amount with its account, d_or_c marker and program
 * name, plus lender and loan fields, a description, company and link_no. It shares account,
 * amount, d_or_c, prog_name and tr_date with Lrglbr, and lender and loan with the other loan
 * register entities.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.lrgltr
    /// Loan Register- Output To General Ledger
    /// </summary>

    [TableMetadata("PUB.lrgltr", "exd", Description = "Loan Register- Output To General Ledger")]

    internal class Lrgltr
    {
        /// <summary>
        /// Date Of Trans
        /// </summary>

        public DateTime tr_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Account
        /// </summary>

        public string account { get; set; } = string.Empty;

        /// <summary>
        /// Amount
        /// </summary>

        public decimal amount { get; set; }

        /// <summary>
        /// Program Name
        /// </summary>

        public string prog_name { get; set; } = string.Empty;

        /// <summary>
        /// D or C
        /// </summary>

        public string d_or_c { get; set; } = string.Empty;

        /// <summary>
        /// Lender
        /// </summary>

        public int lender { get; set; }

        /// <summary>
        /// Loan
        /// </summary>

        public int loan { get; set; }

        /// <summary>
        /// Descrip
        /// </summary>

        public string descrip { get; set; } = string.Empty;

        /// <summary>
        /// company is an int here, as in every loan register entity shown.
        /// </summary>
        public int company { get; set; }

        /// <summary>
        /// Link Number To G/l
        /// </summary>

        public decimal link_no { get; set; }

        /// <summary>
        /// The constants are names only, so their order need not match the property order. Each is
        /// quoted and hyphenated, for example "prog-name" and "link-no".
        /// </summary>
        internal static class Columns
        {
            public const string amount = "\"amount\"";
            public const string tr_date = "\"tr-date\"";
            public const string account = "\"account\"";
            public const string prog_name = "\"prog-name\"";
            public const string d_or_c = "\"d-or-c\"";
            public const string lender = "\"lender\"";
            public const string loan = "\"loan\"";
            public const string descrip = "\"descrip\"";
            public const string company = "\"company\"";
            public const string link_no = "\"link-no\"";
        }
    }
}
