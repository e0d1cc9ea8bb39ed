/*
 * Models one PUB.mhpvf row keyed by company, scheme, acc and pay_no. It holds arrears, balance,
 * advances, receipts and three provision amounts. The class is data only; the nested Columns
 * constants give the quoted column name for each property.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Provisions File
    /// </summary>
    [TableMetadata("PUB.mhpvf", "inc", Description = "Provisions File")]
    internal class Mhpvf
    {
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string scheme = "\"scheme\"";
            public const string acc = "\"acc\"";
            public const string pay_no = "\"pay-no\"";
            public const string old_new = "\"old-new\"";
            public const string eff_date = "\"eff-date\"";
            /// <summary>
            /// Arrears keeps its capital letter in both the constant and the property. Under
            /// standard SQL rules a quoted identifier is matched case-exactly.
            /// </summary>
            public const string Arrears = "\"Arrears\"";
            public const string curr_bal = "\"curr-bal\"";
            public const string advances = "\"advances\"";
            public const string receipts = "\"receipts\"";
            public const string curr_prov = "\"curr-prov\"";
            public const string last_prov = "\"last-prov\"";
            public const string prev_prov = "\"prev-prov\"";
        }
        public int company { get; set; }
        public int scheme { get; set; }
        public decimal acc { get; set; }
        public int pay_no { get; set; }
        public bool old_new { get; set; } // 0 = new Else Old
        /// <summary>
        /// Defaults to DateTime.MinValue until a value is loaded or set.
        /// </summary>
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public decimal Arrears { get; set; }
        public decimal curr_bal { get; set; }
        public decimal advances { get; set; }
        public decimal receipts { get; set; }
        /// <summary>
        /// The three provision amounts are separate decimals. Nothing in this class computes one
        /// from another.
        /// </summary>
        public decimal curr_prov { get; set; }
        public decimal last_prov { get; set; }
        public decimal prev_prov { get; set; }
    }
}
