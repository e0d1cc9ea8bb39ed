/*
 * Maps one row of table PUB.iglabf to an object whose properties hold decimals, ints and strings,
 * and every string starts as empty rather than null. The amount and budget columns are kept as raw
 * semicolon-separated text. amountValues and budgetValues parse that text into decimal lists each
 * time they are read, so the string properties stay the stored form. The nested Columns class
 * holds each column's name in double quotes, with hyphens where the properties use underscores.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglabf", "exd", Description = "General Ledger Balance Masterfile. (General Ledger Account Balance File)")]
    internal class Iglabf
    {
        #region Properties
        public decimal acct_no { get; set; }
        public int bal_year { get; set; }
        public decimal bf_bal { get; set; }
        public string amount { get; set; } = string.Empty;
        /// <summary>
        /// Builds a new list on every read, so changing the returned list never changes amount;
        /// assign amount to change the values. Example: "100.50;?;abc;1,250" yields 100.50, 0, 0
        /// and 1250, since NumberStyles.Number accepts a thousands comma and any piece that fails
        /// to parse becomes 0.
        /// </summary>
        public List<decimal> amountValues
        {
            get
            {
                // Null and empty text both give an empty list rather than throwing.
                if (!string.IsNullOrEmpty(amount))
                {
                    // RemoveEmptyEntries drops the empty piece between two adjacent semicolons, so
                    // "5;;7" gives two values, not three, and a value's list index can differ from
                    // its position in the text.
                    return amount.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            // A piece made only of spaces is not empty, so it survives the split
                            // and becomes 0 here, as does a "?" placeholder.
                            if (String.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;
                            // TryParse uses the invariant culture, so the decimal separator is
                            // always a dot.
                            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                        })
                        .ToList();
                }
                return new List<decimal>();
            }
        }
        public string budget { get; set; } = string.Empty;
        /// <summary>
        /// Parses budget by the same rules as amountValues: invariant culture, 0 for blank, "?" or
        /// unparsable pieces, and empty pieces skipped; "2.5;?" gives 2.5 and 0.
        /// </summary>
        public List<decimal> budgetValues
        {
            get
            {
                if (!string.IsNullOrEmpty(budget))
                {
                    return budget.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (String.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;
                            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                        })
                        .ToList();
                }
                return new List<decimal>();
            }
        }
        public string flag { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public decimal est_amount { get; set; }
        public string nitem { get; set; } = string.Empty;
        public int distrib { get; set; }
        public int product { get; set; }
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public int company { get; set; }
        public decimal adj_amount { get; set; }
        public decimal rev_amount { get; set; }
        public decimal yr_end_adj { get; set; }
        public decimal yr_end_aud_adj { get; set; }
        public decimal yr_end_bf_adj { get; set; }
        public int vote_no { get; set; }
        public int sub_vote_no { get; set; }
        public string sub_fun { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;        
        #endregion

        #region Column Name Constants
        /// <summary>
        /// The double quotes make each name a delimited identifier, which lets a hyphenated name
        /// such as acct-no stand as one column name.
        /// </summary>
        internal static class Columns
        {
            public const string acct_no = "\"acct-no\"";
            public const string bal_year = "\"bal-year\"";
            public const string bf_bal = "\"bf-bal\"";
            public const string amount = "\"amount\"";
            public const string budget = "\"budget\"";
            public const string est_amount = "\"est-amount\"";
            public const string distrib = "\"distrib\"";
            public const string product = "\"product\"";
            public const string company = "\"company\"";
            public const string adj_amount = "\"adj-amount\"";
            public const string rev_amount = "\"rev-amount\"";
            public const string yr_end_adj = "\"yr-end-adj\"";
            public const string yr_end_aud_adj = "\"yr-end-aud-adj\"";
            public const string yr_end_bf_adj = "\"yr-end-bf-adj\"";
            public const string flag = "\"flag\"";
            public const string vote_no = "\"vote-no\"";
            public const string sub_vote_no = "\"sub-vote-no\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string sub_fun = "\"sub-fun\"";
            public const string function = "\"function\"";
            public const string fund = "\"fund\"";
        }
        #endregion
    }
}
