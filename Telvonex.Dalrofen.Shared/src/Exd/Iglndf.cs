/*
 * Maps a row of PUB.iglndf to a dated, coded amount carrying a company, a period and a decimal
 * acct_no, with record and sequence numbers and a parm string. Columns holds the quoted column
 * names.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglndf", "exd", Description = "General Ledger Notes Masterfiles. (Notes Description File)")]
    class Iglndf
    {
        public int company { get; set; }
        /// <summary>
        /// An instance that was never filled reads the earliest possible date here, not null.
        /// </summary>
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public string code { get; set; } = string.Empty;
        public string descr { get; set; } = string.Empty;
        /// <summary>
        /// amt is decimal, so amounts keep exact decimal digits, with no binary rounding.
        /// </summary>
        public decimal amt { get; set; }
        public int period { get; set; }
        public decimal acct_no { get; set; }
        public int rec_no { get; set; }
        public int seq_no { get; set; }
        public string parm { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string company = @"""company""";
            public const string eff_date = @"""eff-date""";
            public const string code = @"""code""";
            public const string descr = @"""descr""";
            public const string amt = @"""amt""";
            public const string period = @"""period""";
            public const string acct_no = @"""acct-no""";
            public const string rec_no = @"""rec-no""";
            public const string seq_no = @"""seq-no""";
            public const string parm = @"""parm""";
        }
    }
}
