/*
 * Maps one PUB.munacb row: a serial number, institution code, creation and action dates, a
 * generation number, a contra amount, user branch, account and name details, block and record
 * counts, and company. It has no logic. Columns lists the quoted column names.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// ACB Control File. [Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.munacb", "inc", Description = "ACB Control File")]
    internal class Munacb
    {
        internal static class Columns
        {
            public const string serial_no = "\"serial-no\"";
            public const string inst_code = "\"inst-code\"";
            public const string create_date = "\"create-date\"";
            public const string gen_no = "\"gen-no\"";
            public const string action_date = "\"action-date\"";
            public const string contra_amt = "\"contra-amt\"";
            public const string serv_type = "\"serv-type\"";
            public const string user_branch = "\"user-branch\"";
            public const string user_acc = "\"user-acc\"";
            public const string user_name = "\"user-name\"";
            public const string block_cnt = "\"block-cnt\"";
            public const string record_cnt = "\"record-cnt\"";
            public const string user_abbrv = "\"user-abbrv\"";
            public const string company = "\"company\"";
        }
        /// <summary>
        /// serial_no is text, so leading zeros and non-digit characters are kept as stored.
        /// </summary>
        public string serial_no { get; set; } = String.Empty;
        public int    inst_code { get; set; }
        public DateTime create_date { get; set; } = DateTime.MinValue;
        public int    gen_no { get; set; }
        public DateTime action_date { get; set; } = DateTime.MinValue;
        public decimal contra_amt { get; set; }
        public string serv_type { get; set; } = String.Empty;
        public int    user_branch { get; set; }
        /// <summary>
        /// user_acc is decimal, like acc in the other records, while user_branch is int.
        /// </summary>
        public decimal user_acc { get; set; }
        public string user_name { get; set; } = String.Empty;
        /// <summary>
        /// The block and record counts are int and start at zero on a new instance.
        /// </summary>
        public int    block_cnt { get; set; }
        public int    record_cnt { get; set; }
        public string user_abbrv { get; set; } = String.Empty;
        public int    company { get; set; }
    }
}
