/*
 * Holds one row of the PUB.igleft table as a plain property bag, with a Columns class of
 * ready-quoted column names. The properties carry no logic. Strings start as string.Empty and
 * dates as DateTime.MinValue, so a new instance has no null members.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// The TableMetadata attribute ties the class to PUB.igleft and the exd argument. With no
    /// access modifier, the class is internal to its assembly.
    /// </summary>
    [TableMetadata("PUB.igleft", "exd", Description = "EFT Transactions. (Electronic Transfer File)")]
    class Igleft
    {
        public int eft_no { get; set; }
        /// <summary>
        /// An unset date reads as DateTime.MinValue rather than null, here and on eff_date,
        /// exe_date and eff_datetime.
        /// </summary>
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public string source { get; set; } = string.Empty;
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public string signon { get; set; } = string.Empty;
        public decimal internal_no { get; set; }
        public string name { get; set; } = string.Empty;
        public string bank_branch { get; set; } = string.Empty;
        public string reference { get; set; } = string.Empty;
        public decimal amount { get; set; }
        public DateTime exe_date { get; set; } = DateTime.MinValue;
        public string reference2 { get; set; } = string.Empty;
        public string type { get; set; } = string.Empty;
        public string eft_status { get; set; } = string.Empty;
        public int acc_type { get; set; }
        public decimal link_no { get; set; }
        public int bank { get; set; }
        public string bank_acc { get; set; } = string.Empty;
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; }
        public decimal curr_amount { get; set; }

        /// <summary>
        /// Each verbatim string doubles its quotes, so the stored value includes them: eft_no holds
        /// "eft-no" with the quote marks. Hyphenated names need that quoted form to stand as SQL
        /// identifiers.
        /// </summary>
        internal static class Columns
        {
            public const string eft_no = @"""eft-no""";
            public const string tr_date = @"""tr-date""";
            public const string source = @"""source""";
            public const string eff_date = @"""eff-date""";
            public const string signon = @"""signon""";
            public const string internal_no = @"""internal_no""";
            public const string name = @"""name""";
            public const string bank_branch = @"""bank-branch""";
            public const string reference = @"""reference""";
            public const string amount = @"""amount""";
            public const string exe_date = @"""exe-date""";
            public const string reference2 = @"""reference2""";
            public const string type = @"""type""";
            public const string eft_status = @"""eft-status""";
            public const string acc_type = @"""acc-type""";
            public const string link_no = @"""link-no""";
            public const string bank = @"""bank""";
            public const string bank_acc = @"""bank-acc""";
            public const string eff_datetime = @"""eff-datetime""";
            /// <summary>
            /// Like internal_no, curr_code, xchg_rate and curr_amount keep underscores in the
            /// column name. A property name therefore cannot be turned into its column name just by
            /// swapping underscores for hyphens.
            /// </summary>
            public const string curr_code = @"""curr_code""";
            public const string xchg_rate = @"""xchg_rate""";
            public const string curr_amount = @"""curr_amount""";
        }
    }
}
