#nullable enable
using System.Globalization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     advert Type Masterfile. (Scheme Description File)
    /// </summary>
    [TableMetadata("PUB.advsdf", "exd",Description="advert Type Masterfile. (Scheme Description File)")]
    internal class Advsdf
    {
        /// <summary>
        ///     Advert Type Code. (Advert Type Code)
        /// </summary>
        public int atype { get; set; }

        /// <summary>
        ///     Advert Description. (Advert Description)
        /// </summary>
        public string descrip { get; set; } = string.Empty;

        /// <summary>
        ///     Rate payer Vote Number. (Rate Payer Vote Number)
        /// </summary>
        public string ivote { get; set; } = string.Empty;

        /// <summary>
        ///     Not used by Metro. Was a multiplier of instalment based on how often the Instalment should be applied. (Payment Type)
        /// </summary>
        public int bmf_type { get; set; }

        /// <summary>
        ///     Freq for billing run. e.g. 1 monthly, 4 quarterly. (Frequency Description)  ((freq for billing run. e.g. 1 month)
        /// </summary>
        public string freq { get; set; } = string.Empty;

        /// <summary>
        ///     When billing run has been done, advert master balance are updated by adding advsdf.instalment, plus interest to advert. (Billing Files Updated frequency)
        /// </summary>
        public int tdf_dt { get; set; }

        /// <summary>
        ///     Flag (true or false value) for creating rate payer interwave file. (Interwave integration flag)
        /// </summary>
        public bool dr_iface { get; set; }

        /// <summary>
        ///     Bank Description. (Bank Description)
        /// </summary>
        public string br_desc { get; set; } = string.Empty;

        /// <summary>
        ///     Advert Instalment Amount. (Advert Instalment Amount)
        /// </summary>
        public decimal instalment { get; set; }

        /// <summary>
        ///     Gl Account for the advert master as source for receivables processing in the Finance Modules. (GL Account No)
        /// </summary>
        public string gl_acc { get; set; } = string.Empty;

        /// <summary>
        ///     Advert Standard Amount. (Advert Standard Amount. An advert can have multiple standard amounts depending on rateable values.)
        /// </summary>
        public string std_amt { get; set; } = string.Empty;

        /// <summary>
        ///     Advert Penalty Percentage. (Advert Penalty Percentage)
        /// </summary>
        public decimal penalty_pcnt { get; set; }

        /// <summary>
        ///     Multiple Vat Codes as explained above. (Vat Percentage. Picture filed; Holds Amount of Vat)
        /// </summary>
        public string vat { get; set; } = string.Empty;

        /// <summary>
        /// Parses std_amt into one decimal per semicolon-separated slot. "?" and unparseable slots
        /// become zero, and empty slots are dropped, so "100;?;200" gives [100, 0, 200].
        /// </summary>
        public List<Decimal> std_amtValues
        {
            get
            {
                // A null or empty std_amt gives an empty list, never null.
                if(!string.IsNullOrEmpty(std_amt))
                {
                    return std_amt.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => System.String.IsNullOrWhiteSpace(s) || s == "?" ? decimal.Zero : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var i) ? i : decimal.Zero).ToList();
                }
                return new List<decimal>();
            }
        }
        /// <summary>
        /// Reads vat the same way as std_amtValues, one decimal per slot. "15;;x" gives [15, 0],
        /// because the empty slot is dropped and "x" becomes zero.
        /// </summary>
        public List<Decimal> vatValues
        {
            get
            {
                // A null or empty vat gives an empty list.
                if(!string.IsNullOrEmpty(vat))
                {
                    return vat.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => System.String.IsNullOrWhiteSpace(s)||s=="?"? decimal.Zero : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var i) ? i : decimal.Zero).ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>
        /// Quoted hyphenated column names for SQL. The derived list properties have no column.
        /// </summary>
        internal static class Columns
        {
            public const string atype = @"""atype""";
            public const string descrip = @"""descrip""";
            public const string ivote = @"""ivote""";
            public const string bmf_type = @"""bmf-type""";
            public const string freq = @"""freq""";
            public const string tdf_dt = @"""tdf-dt""";
            /// <summary>
            /// The column is "dr-iface", but the property bound from it is dr_iface. Hyphens must
            /// be aliased to the underscore names for mapping to work.
            /// </summary>
            public const string dr_iface = @"""dr-iface""";
            public const string br_desc = @"""br-desc""";
            public const string instalment = @"""instalment""";
            public const string gl_acc = @"""gl-acc""";
            public const string penalty_pcnt = @"""penalty-pcnt""";
            public const string std_amt = @"""std-amt""";
            public const string vat = @"""vat""";
        }
    }
}
