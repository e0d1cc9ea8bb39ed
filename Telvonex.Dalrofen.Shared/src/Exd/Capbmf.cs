#nullable enable
using System.ComponentModel;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     Capex Budget Master File
    /// </summary>
    [TableMetadata("PUB.capbmf", "exd",Description="Capex Budget Master File")]
    internal class Capbmf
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
        ///     Transaction reference. (Transaction Reference)
        /// </summary>
        public string tran_ref { get; set; } = string.Empty;

        /// <summary>
        ///     Budget amount. (Budget Amount)
        /// </summary>
        public decimal budget_amt { get; set; }

        /// <summary>
        ///     Item description. (Item Description)
        /// </summary>
        public string item_descr { get; set; } = string.Empty;

        /// <summary>
        ///     Item number. (Item Number)
        /// </summary>
        public int item_num { get; set; }

        /// <summary>
        ///     curr_code. (Transaction currency code.)
        /// </summary>
        public string curr_code { get; set; } = string.Empty;

        /// <summary>
        ///     xchg_rate. (Exchange Rate)
        /// </summary>
        public decimal xchg_rate { get; set; }

        /// <summary>
        ///     curr_amount. (Current Amount)
        /// </summary>
        public decimal curr_amount { get; set; }

        /// <summary>
        /// Quoted column names for the capex budget table.
        /// </summary>
        internal static class Columns
        {
            public const string company = @"""company""";
            public const string acct_no = @"""acct-no""";
            public const string dept_code = @"""dept-code""";
            public const string tran_ref = @"""tran-ref""";
            public const string budget_amt = @"""budget-amt""";
            public const string item_descr = @"""item-descr""";
            public const string item_num = @"""item-num""";
            /// <summary>
            /// The currency columns keep underscores in the database, while the older columns use
            /// hyphens.
            /// </summary>
            public const string curr_code = @"""curr_code""";
            public const string xchg_rate = @"""xchg_rate""";
            public const string curr_amount = @"""curr_amount""";
        }
    }
}
