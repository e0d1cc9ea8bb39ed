#nullable enable
using System;
using System.ComponentModel;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     Capex Transaction File
    /// </summary>
    [TableMetadata("PUB.captdf", "exd",Description="Capex Transaction File")]
    internal class Captdf
    {
        /// <summary>
        ///     Company number. (Company number)
        /// </summary>
        public int company { get; set; }

        /// <summary>
        ///     Account number. (Account Number)
        /// </summary>
        public decimal acct_no { get; set; }

        /// <summary>
        ///     Department code. (Department Code)
        /// </summary>
        public int dept_code { get; set; }

        /// <summary>
        ///     Item number. (Item Number)
        /// </summary>
        public int item_num { get; set; }

        /// <summary>
        ///     Authorization reference. (Authorisation Reference)
        /// </summary>
        public string auth_ref { get; set; } = string.Empty;

        /// <summary>
        ///     Authorisation amount. (Authorisation Amount)
        /// </summary>
        public decimal auth_amt { get; set; }

        /// <summary>
        ///     Order reference. (Order Reference)
        /// </summary>
        public string order_ref { get; set; } = string.Empty;

        /// <summary>
        ///     Order Amount. (Order Amount)
        /// </summary>
        public decimal order_amt { get; set; }

        /// <summary>
        ///     Spent amount. (Spent Amount)
        /// </summary>
        public decimal spent_amt { get; set; }

        /// <summary>
        ///     Transaction type code. (Transaction type code)
        /// </summary>
        public int tran_type { get; set; }

        /// <summary>
        ///     Transaction period. (TDF Period)
        /// </summary>
        public int tdf_period { get; set; }

        /// <summary>
        ///     Transaction date. (TDF Date)
        /// </summary>
        public DateTime tdf_date { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     TDF amount. (TDF Amount)
        /// </summary>
        public decimal tdf_amount { get; set; }

        /// <summary>
        ///     Transaction narration. (Transaction Narration)
        /// </summary>
        public string tdf_narrat { get; set; } = string.Empty;

        /// <summary>
        ///     Year end transaction indicator. (Year-end transaction indicator)
        /// </summary>
        public bool tdf_ye_flag { get; set; }

        /// <summary>
        ///     Monthend transaction indicator. (Monthend transaction indicator)
        /// </summary>
        public bool tdf_me_flag { get; set; }

        /// <summary>
        ///     curr_code. (Tranaction Currency code.)
        /// </summary>
        public string curr_code { get; set; } = string.Empty;

        /// <summary>
        ///     xchg_rate. (Exchange Rate)
        /// </summary>
        public decimal xchg_rate { get; set; }

        /// <summary>
        ///     curr_amount. (Current amount)
        /// </summary>
        public decimal curr_amount { get; set; }

        /// <summary>
        /// Quoted column names for the capex transaction table. Each property maps one to one.
        /// </summary>
        internal static class Columns
        {
            public const string company = @"""company""";
            public const string acct_no = @"""acct-no""";
            public const string dept_code = @"""dept-code""";
            public const string item_num = @"""item-num""";
            public const string auth_ref = @"""auth-ref""";
            public const string auth_amt = @"""auth-amt""";
            public const string order_ref = @"""order-ref""";
            public const string order_amt = @"""order-amt""";
            public const string spent_amt = @"""spent-amt""";
            public const string tran_type = @"""tran-type""";
            public const string tdf_period = @"""tdf-period""";
            public const string tdf_date = @"""tdf-date""";
            public const string tdf_amount = @"""tdf-amount""";
            public const string tdf_narrat = @"""tdf-narrat""";
            /// <summary>
            /// The year-end and month-end flags map to bool properties, so the column values must
            /// convert to bool.
            /// </summary>
            public const string tdf_ye_flag = @"""tdf-ye-flag""";
            public const string tdf_me_flag = @"""tdf-me-flag""";
            /// <summary>
            /// The currency columns keep underscores in the database.
            /// </summary>
            public const string curr_code = @"""curr_code""";
            public const string xchg_rate = @"""xchg_rate""";
            public const string curr_amount = @"""curr_amount""";
        }
    }
}
