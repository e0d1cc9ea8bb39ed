/*
 * Maps one row of PUB.munnhf, a loan history record, to properties: contract amount, interest
 * rate, instalment, period, effective and end dates, an acc_rej flag, and text code, type and
 * exposure fields. The nested Columns class gives each column's double-quoted name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munnhf", "inc", Description = "Debtors Notes. (Data History File For Loans With Company)")]
    internal class Munnhf
    {
        public int company { get; set; }

        public decimal acc { get; set; }

        public int scheme { get; set; }

        public int pay_no { get; set; }

        public string code { get; set; } = string.Empty;

        public string descr { get; set; } = string.Empty;

        public decimal contract_amt { get; set; }

        /// <summary>
        /// Both dates start at DateTime.MinValue, so an unloaded date reads as MinValue rather than
        /// null.
        /// </summary>
        public DateTime eff_date { get; set; } = DateTime.MinValue;

        public DateTime end_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// int_rate is a decimal, and this class does not fix its scale.
        /// </summary>
        public decimal int_rate { get; set; }

        public int period { get; set; }

        public decimal install { get; set; }

        public string exposure { get; set; } = string.Empty;

        public bool acc_rej { get; set; }

        /// <summary>
        /// type is a string here, while Munmhf and several other entities in this namespace store
        /// type as an int.
        /// </summary>
        public string type { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string acc = "\"acc\"";
            public const string scheme = "\"scheme\"";
            public const string pay_no = "\"pay-no\"";
            public const string code = "\"code\"";
            public const string descr = "\"descr\"";
            public const string contract_amt = "\"contract-amt\"";
            public const string eff_date = "\"eff-date\"";
            public const string end_date = "\"end-date\"";
            public const string int_rate = "\"int-rate\"";
            public const string period = "\"period\"";
            public const string install = "\"install\"";
            public const string exposure = "\"exposure\"";
            public const string acc_rej = "\"acc-rej\"";
            public const string type = "\"type\"";
        }
    }
}
