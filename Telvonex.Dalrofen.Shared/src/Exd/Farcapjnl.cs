/*
 * Holds one PUB.farcapjnl row, which stores paired _from/_to values for account number, mscoa
 * account and wip code together with a date, reason, amount and company. Each property has a
 * quoted, hyphenated column name in Columns.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.farcapjnl", "exd", Description = "Capital Journal")]
    internal class Farcapjnl
    {
        public int company { get; set; } = 0;
        public string acct_no_from { get; set; } = string.Empty;
        public string acct_no_to { get; set; } = string.Empty;
        public string mscoa_acct_from { get; set; } = string.Empty;
        public string mscoa_acct_to { get; set; } = string.Empty;
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// wip_code_from and wip_code_to are int, while Faramf.Wip_code is decimal. Copying a
        /// Faramf value here needs an explicit cast.
        /// </summary>
        public int wip_code_from { get; set; } = 0;
        public int wip_code_to { get; set; } = 0;
        public string reason { get; set; } = string.Empty;
        public decimal amount { get; set; } = 0;
        /// <summary>
        /// The constants are not in property order (the wip_code pair comes second), so pair them
        /// with properties by name, not by position.
        /// </summary>
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string wip_code_from = "\"wip-code-from\"";
            public const string wip_code_to = "\"wip-code-to\"";
            public const string acct_no_from = "\"acct-no-from\"";
            public const string acct_no_to = "\"acct-no-to\"";
            public const string mscoa_acct_from = "\"mscoa-acct-from\"";
            public const string mscoa_acct_to = "\"mscoa-acct-to\"";
            public const string tr_date = "\"tr-date\"";
            public const string reason = "\"reason\"";
            public const string amount = "\"amount\"";
        }
    }
}
