/*
 * Maps one row of PUB.munrct, the daily receipt transaction file, to properties. The nested
 * Columns class gives the quoted database column for each property, and MaxWidths lists a width
 * for each string property. The class has no logic. Strings start empty and dates start at
 * DateTime.MinValue.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DTOs = System.ComponentModel.DataAnnotations.Schema;
using META = Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Rec
{
        /// <summary>
        /// Receipting Transaction File. (Daily Receipts File)
        /// </summary>
        [META.TableMetadata("PUB.munrct", "rec",
            Description = "Receipting Transaction File. (Daily Receipts File)")]
        internal class Munrct
        {
            #region " Columns constants generator "
            /// <summary>
            /// Most names here are hyphenated in the table and need double quotes to be valid SQL.
            /// curr_amount, curr_code, xchg_rate, receipt_id and receipt_line_id already use
            /// underscores. Units-issued and Elec-value keep capital letters, which the quotes
            /// preserve exactly.
            /// </summary>
            internal static class Columns
            {
                public const string mcno = "\"mcno\"";
                public const string opcode = "\"opcode\"";
                public const string acc = "\"acc\"";
                /// <summary>
                /// The @ escapes the C# keyword ref; the column is plain ref, and its property here
                /// is an int.
                /// </summary>
                public const string @ref = "\"ref\"";
                public const string paytype = "\"paytype\"";
                public const string code = "\"code\"";
                public const string amount = "\"amount\"";
                public const string rec_date = "\"rec-date\"";
                public const string recno = "\"recno\"";
                public const string del_flag = "\"del-flag\"";
                public const string seq_no = "\"seq-no\"";
                public const string rec_time = "\"rec-time\"";
                public const string vat_amt = "\"vat-amt\"";
                public const string task = "\"task\"";
                public const string component = "\"component\"";
                public const string index_no = "\"index-no\"";
                public const string line = "\"line\"";
                public const string item = "\"item\"";
                public const string subsys_no = "\"subsys-no\"";
                public const string rec_name = "\"rec-name\"";
                public const string pay_no = "\"pay-no\"";
                public const string rec_status = "\"rec-status\"";
                public const string meter_no = "\"meter-no\"";
                public const string token_no = "\"token-no\"";
                public const string Units_issued = "\"Units-issued\"";
                public const string Elec_value = "\"Elec-value\"";
                public const string link_no = "\"link-no\"";
                public const string scheme = "\"scheme\"";
                public const string tarif = "\"tarif\"";
                public const string bank_batch = "\"bank-batch\"";
                public const string job_no = "\"job-no\"";
                public const string eff_date = "\"eff-date\"";
                public const string gl_alloc = "\"gl-alloc\"";
                public const string eff_datetime = "\"eff-datetime\"";
                public const string curr_amount = "\"curr_amount\"";
                public const string curr_code = "\"curr_code\"";
                public const string xchg_rate = "\"xchg_rate\"";
                public const string rrn = "\"rrn\"";
                public const string pp_ref = "\"pp-ref\"";
                public const string receipt_id = "\"receipt_id\"";
                public const string receipt_line_id = "\"receipt_line_id\"";
            }
            /// <summary>
            /// There is one entry for each string property and none for the numeric, bool or date
            /// ones. Nothing in Munrct applies these limits, so a 5-character opcode is held as set
            /// even though its width is 4.
            /// </summary>
            internal static class MaxWidths
            {
                public const int opcode = 4;
                public const int paytype = 2;
                public const int code = 6;
                /// <summary>
                /// rec_time is stored as text of up to 16 characters rather than as a DateTime, so
                /// its layout is whatever the writer used.
                /// </summary>
                public const int rec_time = 16;
                public const int rec_name = 60;
                public const int rec_status = 2;
                public const int meter_no = 20;
                public const int token_no = 40;
                public const int bank_batch = 30;
                public const int gl_alloc = 24;
                public const int curr_code = 6;
                public const int rrn = 40;
                public const int pp_ref = 100;
            public const int receipt_id = 72;
            public const int receipt_line_id = 72;
        }

            #endregion
            #region " Fields "
            public int mcno { get; set; }
            public string opcode { get; set; } = string.Empty;
            /// <summary>
            /// acc is a decimal rather than an int, so whole values beyond int's limit of about 2.1
            /// billion still fit.
            /// </summary>
            public decimal acc { get; set; }
            public int @ref { get; set; }
            public string paytype { get; set; } = string.Empty;
            public string code { get; set; } = string.Empty;
            public decimal amount { get; set; }
            public DateTime rec_date { get; set; } = DateTime.MinValue;
            public int recno { get; set; }
            /// <summary>
            /// del_flag is a plain bool on the row; this class neither filters nor hides rows where
            /// it is true.
            /// </summary>
            public bool del_flag { get; set; }
            public int seq_no { get; set; }
            public string rec_time { get; set; } = string.Empty;
            public decimal vat_amt { get; set; }
            public int task { get; set; }
            public int component { get; set; }
            public int index_no { get; set; }
            public int line { get; set; }
            public int item { get; set; }
            public int subsys_no { get; set; }
            public string rec_name { get; set; } = string.Empty;
            public int pay_no { get; set; }
            public string rec_status { get; set; } = string.Empty;
            public string meter_no { get; set; } = string.Empty;
            public string token_no { get; set; } = string.Empty;
            public decimal Units_issued { get; set; }
            public decimal Elec_value { get; set; }
            /// <summary>
            /// link_no is a decimal, while most of the other numbering fields here are ints.
            /// </summary>
            public decimal link_no { get; set; }
            public int scheme { get; set; }
            public int tarif { get; set; }
            public string bank_batch { get; set; } = string.Empty;
            public int job_no { get; set; }
            public DateTime eff_date { get; set; } = DateTime.MinValue;
            public string gl_alloc { get; set; } = string.Empty;
            public DateTime eff_datetime { get; set; } = DateTime.MinValue;
            /// <summary>
            /// curr_amount, curr_code and xchg_rate sit beside amount. The class does not compute
            /// any of them from the others, so they agree only if the writer sets them to agree.
            /// </summary>
            public decimal curr_amount { get; set; }
            public string curr_code { get; set; } = string.Empty;
            public decimal xchg_rate { get; set; }
            public string rrn { get; set; } = string.Empty;
            public string pp_ref { get; set; } = string.Empty;

        /// <summary>
        /// receipt_id and receipt_line_id are strings whose MaxWidths entries are 72 each.
        /// </summary>
        public string receipt_id { get; set; } = string.Empty;
        public string receipt_line_id { get; set; } = string.Empty;
        #endregion
    }
}
