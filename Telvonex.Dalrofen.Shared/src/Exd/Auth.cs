#nullable enable
using System;
using System.ComponentModel;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     Authorization. (Overspending authorization)
    /// </summary>
    [TableMetadata("PUB.auth", "exd",Description="Authorization. (Overspending authorization)")]
    internal class Auth
    {
        /// <summary>
        ///     Authorisation type. (Type Key)
        /// </summary>
        public string key_1 { get; set; } = string.Empty;

        /// <summary>
        ///     Authorisation level. (Level Key)
        /// </summary>
        public string key_2 { get; set; } = string.Empty;

        /// <summary>
        ///     Level number for levelling. (Level Number)
        /// </summary>
        public int per { get; set; }

        /// <summary>
        ///     Sequence number. (Sequence Number)
        /// </summary>
        public int seq_no { get; set; }

        /// <summary>
        ///     Authorisation type code. (Authorization Type Code)
        /// </summary>
        public string type { get; set; } = string.Empty;

        /// <summary>
        ///     Authorization code. (Authorisation Code)
        /// </summary>
        public string auth_code { get; set; } = string.Empty;

        /// <summary>
        ///     Passcode used by the official who authorizes certain activities. (Passcode)
        /// </summary>
        public string pass_code { get; set; } = string.Empty;

        /// <summary>
        ///     Description. (Description)
        /// </summary>
        public string description { get; set; } = string.Empty;

        /// <summary>
        ///     ???. (Previous used account number)
        /// </summary>
        public string prev { get; set; } = string.Empty;

        /// <summary>
        ///     Account number. (Account Number)
        /// </summary>
        public decimal acct_no { get; set; }

        /// <summary>
        ///     Not used anymore duplication. (Eff date changed to chr(8) from conventional character block of 10.)
        /// </summary>
        public string acct_no_x { get; set; } = string.Empty;

        /// <summary>
        ///     Effective date. (Effective Date)
        /// </summary>
        public DateTime eff_date { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     Amount that can be spent if greater than qau-budget-amt. (Amount)
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        ///     Company number one. (Company Number)
        /// </summary>
        public int company { get; set; }

        /// <summary>
        ///     Effective date and time. (Effective Date and Time)
        /// </summary>
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     curr_code. (Curr Code)
        /// </summary>
        public string curr_code { get; set; } = string.Empty;

        /// <summary>
        ///     xchg_rate. (Type)
        /// </summary>
        public decimal xchg_rate { get; set; }

        /// <summary>
        ///     curr_amount. (Curr Amount)
        /// </summary>
        public decimal curr_amount { get; set; }

        /// <summary>
        /// Quoted column names for the authorisation table. The casing and separators differ from
        /// one entry to the next, so copy each name exactly.
        /// </summary>
        internal static class Columns
        {
            public const string key_1 = @"""key-1""";
            public const string key_2 = @"""key-2""";
            public const string per = @"""per""";
            public const string seq_no = @"""seq-no""";
            public const string type = @"""type""";
            public const string auth_code = @"""auth-code""";
            public const string pass_code = @"""pass-code""";
            public const string description = @"""description""";
            public const string prev = @"""prev""";
            public const string acct_no = @"""acct-no""";
            public const string acct_no_x = @"""acct-no-x""";
            /// <summary>
            /// This is the only mixed-case column. Quoting keeps the exact case.
            /// </summary>
            public const string Amount = @"""Amount""";
            public const string company = @"""company""";
            public const string eff_date = @"""eff-date""";
            public const string eff_datetime = @"""eff-datetime""";
            /// <summary>
            /// The three currency columns use underscores in the database itself, unlike the
            /// hyphenated legacy columns around them.
            /// </summary>
            public const string curr_code = @"""curr_code""";
            public const string xchg_rate = @"""xchg_rate""";
            public const string curr_amount = @"""curr_amount""";
        }
    }
}
