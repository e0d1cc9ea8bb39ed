#nullable enable
using System.Globalization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     advert Masterfile. (Advert Master File)
    /// </summary>
    [TableMetadata("PUB.advamf", "exd",Description="Advert Masterfile. (Advert Master File)")]
    internal class Advamf
    {
        /// <summary>
        ///     Type of Advert. Foreign Key to transadv.advsdf.atype. (Code to denote the type of advert)
        /// </summary>
        public int atype { get; set; }

        /// <summary>
        ///     Advert account number. (Advert Account Number)
        /// </summary>
        public decimal acc { get; set; }

        /// <summary>
        ///     Advert Reference Number. (Advert Reference Number)
        /// </summary>
        public string @ref { get; set; } = string.Empty;

        /// <summary>
        ///     Advert Instalment Amount. (Advert Instalment Amount)
        /// </summary>
        public decimal instalment { get; set; }

        /// <summary>
        ///     Advert Interest Amount. (Advert Interest Amount)
        /// </summary>
        public decimal repay_amt { get; set; }

        /// <summary>
        ///     Advert Repayment Arrear Amount. (Advert Replay Arrear Amount)
        /// </summary>
        public decimal repay_arr { get; set; }

        /// <summary>
        ///     Advert Amount. (Advert Amounts. Picture filed; Holds Amount Current) (('amt' is a picture field; holds the current advert amount. This field was sized to 50 as filemanager 'knew' that the field had to be sized based on the picture capacity. When filemanager generates the CREATE TABLE script, 'amt' is made CHAR(50) based on its original size. But, for us the picture capacity does not give us a properly sized value for 'amt', so the 'amt' field had to be 'fixed'.))
        /// </summary>
        public string amt { get; set; } = string.Empty;
        /// <summary>
        /// Parses the semicolon-separated amt text into one decimal per slot. A "?" or a slot that
        /// doesn't parse becomes zero, so one bad slot never fails the whole list. "12.50;?;abc;3"
        /// gives [12.50, 0, 0, 3].
        /// </summary>
        public List<Decimal> amtValues
        {
            get
            {
                // A null or empty amt yields an empty list, never null, so callers can enumerate
                // without checking.
                if(!string.IsNullOrEmpty(amt))
                {
                    // RemoveEmptyEntries drops empty slots, so "5;;7" gives two values, not three.
                    // Positions in the list can therefore shift against the stored slots whenever
                    // a slot is blank.
                    return amt.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => System.String.IsNullOrWhiteSpace(s) || s == "?" ? decimal.Zero : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var i) ? i : decimal.Zero).ToList();
                }
                // Each read builds a new list, so edits to the returned list are never written
                // back to amt.
                return new List<decimal>();
            }
        }
        /// <summary>
        ///     Next Instalment Date. (Next Instalment Due Date)
        /// </summary>
        public DateTime next_inst_date { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     Advert Interest Arrear Amount. (Advert Interest Arrear Amount)
        /// </summary>
        public decimal int_arr { get; set; }

        /// <summary>
        ///     Advert Payment Lenght. (Advert Payment Lenght)
        /// </summary>
        public int periods { get; set; }

        /// <summary>
        ///     Advert Start Date. (Advert Start Date)
        /// </summary>
        public DateTime start_date { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     Advert Expire Date. (Advert Expire Date)
        /// </summary>
        public DateTime exp_date { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     Advert Vat Amount. (Advert Vat Amount)
        /// </summary>
        public decimal vat_amt { get; set; }

        /// <summary>
        ///     Advert Yat Balance. (Advert Vat Balance)
        /// </summary>
        public decimal vat_bal { get; set; }

        /// <summary>
        ///     Advert Vat Total. (Advert Vat Total)
        /// </summary>
        public decimal vat_tot { get; set; }

        /// <summary>
        ///     Advert Current Balance. (Advert Balance)
        /// </summary>
        public decimal curr_bal { get; set; }

        /// <summary>
        ///     Latest Payment Number. (Last Payment Entered for this advert)
        /// </summary>
        public int pay_no { get; set; }

        /// <summary>
        ///     Company Number. (Company Number, Used for consolidation)
        /// </summary>
        public int company { get; set; }

        /// <summary>
        ///     Active status (0) -> all are done by file update batch control. (Advert Active status)
        /// </summary>
        public string stat { get; set; } = string.Empty;

        /// <summary>
        ///     Metro station linked to the advert. (Location directory)
        /// </summary>
        public string location { get; set; } = string.Empty;

        /// <summary>
        ///     Active flag i.e. maintenance done updates this transaction with 1. (Advert Status flag)
        /// </summary>
        public int active { get; set; }

        /// <summary>
        ///     Advert Current Interest Amount. (Advert Current Interest Amount)
        /// </summary>
        public decimal int_curr { get; set; }

        /// <summary>
        ///     Advert Units. (Advert Units on advert)
        /// </summary>
        public List<int> unitsValues
        {
            // Same rules as amtValues, but each slot is parsed as an int. A slot like "2.5" fails
            // int.TryParse and becomes 0 rather than being rounded.
            get
            {
                // A null or empty units gives an empty list.
                if(!string.IsNullOrEmpty(units))
                {
                    // Empty slots are dropped, so "1;;3" gives [1, 3].
                    return units.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s=> System.String.IsNullOrWhiteSpace(s) || s=="?" ? 0 : int.TryParse(s, out var i)?i :0).ToList();
                }
                return new List<int>();
            }
        }
        /// <summary>
        /// The raw text behind unitsValues. Only this string maps to a column; the list property
        /// has no matching entry in Columns.
        /// </summary>
        public string units { get; set; } = string.Empty;

        /// <summary>
        /// Quoted column names for SQL. The legacy names use hyphens, so the quotes are needed;
        /// repay_amt maps to "repay-amt". amtValues and unitsValues have no entry because they are
        /// derived in code.
        /// </summary>
        internal static class Columns
        {
            public const string atype = @"""atype""";
            public const string acc = @"""acc""";
            public const string @ref  = @"""ref""";
            public const string instalment = @"""instalment""";
            /// <summary>
            /// The C# name uses an underscore while the column uses a hyphen. Keep this pair in
            /// step if either one is renamed.
            /// </summary>
            public const string repay_amt = @"""repay-amt""";
            public const string repay_arr = @"""repay-arr""";
            public const string amt = @"""amt""";
            public const string int_arr    = @"""int-arr""";
            public const string periods = @"""periods""";
            
            public const string vat_amt = @"""vat-amt""";
            public const string vat_bal = @"""vat-bal""";
            public const string vat_tot = @"""vat-tot""";
            public const string curr_bal = @"""curr-bal""";
            public const string pay_no = @"""pay-no""";
            public const string company = @"""company""";     
            public const string next_inst_date = @"""next-inst-date""";
            public const string start_date = @"""start-date""";
            public const string exp_date = @"""exp-date""";
            public const string stat = @"""stat""";
            public const string location = @"""location""";
            public const string active = @"""active""";
            public const string int_curr   = @"""int-curr""";    
            public const string units  = @"""units"""; 
        }
    }
}
