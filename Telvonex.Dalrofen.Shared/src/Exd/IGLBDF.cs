/*
 * Holds one row of PUB.iglbdf as plain settable properties, and its Columns class gives the quoted
 * database column name for each one. The only computed member, amountValues, parses the
 * semicolon-separated amount string again on every read. Its result therefore always follows the
 * current amount, and edits made to a returned list are lost.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Sanction breakdown row. Here budget is an int, unlike the semicolon string in Iglabf.
    /// </summary>
    [TableMetadata("PUB.iglbdf", "exd", Description = "Department Warrent Sanction Break Down")]
    internal class Iglbdf
    {
        #region Properties
        public decimal acct_no { get; set; }
        public int dw_no { get; set; }
        public int sanction_no { get; set; }
        public string amount { get; set; } = string.Empty;
        /// <summary>
        /// Same parsing rules as Iglabf.amountValues: "?", blank or bad entries become 0, and a
        /// null or empty string gives an empty list.
        /// </summary>
        public List<decimal> amountValues
        {
            // Each read returns a new list. For example "1.5; ;?" gives [1.5, 0, 0]: the blank
            // entry survives RemoveEmptyEntries and becomes zero, which keeps later values in
            // their positions.
            get
            {
                if (!string.IsNullOrEmpty(amount))
                {
                    return amount.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (String.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;
                            // With the invariant culture a dot is the decimal separator and a
                            // comma counts as a group separator.
                            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                        })
                        .ToList();
                }
                return new List<decimal>();
            }
        }
        /// <summary>
        /// Here budget is a single int, so there is no budgetValues list.
        /// </summary>
        public int budget { get; set; }
        public decimal cmm_amt { get; set; }
        public int projected { get; set; }
        public decimal estimate { get; set; }
        public int company { get; set; }
        #endregion

        #region Column Name Constants
        /// <summary>
        /// The names are quoted because several contain hyphens.
        /// </summary>
        internal static class Columns
        {
            public const string acct_no = "\"acct-no\"";
            public const string dw_no = "\"dw-no\"";
            public const string sanction_no = "\"sanction-no\"";
            public const string amount = "\"amount\"";
            public const string budget = "\"budget\"";
            public const string cmm_amt = "\"cmm-amt\"";
            public const string projected = "\"projected\"";
            public const string estimate = "\"estimate\"";
            public const string company = "\"company\"";
        }
        #endregion
    }
}
