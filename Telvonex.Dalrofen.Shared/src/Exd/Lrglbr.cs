/*
 * Holds one row of PUB.lrglbr: a ledger account as a string, an amount with a d_or_c marker, the
 * program name and transaction date, a balance year and a company. It only carries values; Columns
 * gives the quoted database names.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.lrglbr
    /// Loan Register - Balances To General Ledger
    /// </summary>

    [TableMetadata("PUB.lrglbr", "exd", Description = "Loan Register - Balances To General Ledger")]

    internal class Lrglbr
    {
        /// <summary>
        /// Account
        /// </summary>

        public string account { get; set; } = string.Empty;

        /// <summary>
        /// Amount
        /// </summary>

        public decimal amount { get; set; }

        /// <summary>
        /// D or C
        /// </summary>

        public string d_or_c { get; set; } = string.Empty;

        /// <summary>
        /// Program Name
        /// </summary>

        public string prog_name { get; set; } = string.Empty;

        /// <summary>
        /// Date Of Trans
        /// </summary>

        public DateTime tr_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// bal_year is a plain int column, separate from the DateTime tr_date.
        /// </summary>
        public int bal_year { get; set; }

        public int company { get; set; }

        /// <summary>
        /// Quoted, hyphenated column names such as "d-or-c", "prog-name" and "bal-year".
        /// </summary>
        internal static class Columns
        {
            public const string account = "\"account\"";
            public const string amount = "\"amount\"";
            public const string d_or_c = "\"d-or-c\"";
            public const string prog_name = "\"prog-name\"";
            public const string tr_date = "\"tr-date\"";
            public const string bal_year = "\"bal-year\"";
            public const string company = "\"company\"";
        }
    }
}
