/*
 * Maps one row of PUB.mhsdf, a wide record of flags, vote and account codes, day numbers,
 * percentages and fee limits. Two string columns, std_amt and vat, each hold several amounts
 * joined by semicolons. std_amtValues and vatValues parse them with the same rules on every read,
 * so the lists always follow the current strings and are never written back. The Columns constants
 * give the quoted column names; the computed lists have none.
 */
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Loan Type Masterfile. (Scheme Description File) [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.mhsdf", "inc", Description = "Loan Type Masterfile. (Scheme Description File)")]
    internal class Mhsdf
    {
        /// <summary>
        /// The constants are in a different order from the properties below: type is last here but
        /// follows vat among the properties. Match columns to properties by name, not by position.
        /// </summary>
        internal static class Columns
        {
            public const string scheme = "\"scheme\"";
            public const string descrip = "\"descrip\"";
            public const string ivote = "\"ivote\"";
            public const string ctrl_vote = "\"ctrl-vote\"";
            public const string bmf_type = "\"bmf-type\"";
            public const string freq = "\"freq\"";
            public const string tdf_dt = "\"tdf-dt\"";
            public const string subs_dt = "\"subs-dt\"";
            public const string dr_iface = "\"dr-iface\"";
            public const string br_desc = "\"br-desc\"";
            public const string auto_rcpt = "\"auto-rcpt\"";
            public const string cap_int = "\"cap-int\"";
            public const string int_dt = "\"int-dt\"";
            public const string raise_sund = "\"raise-sund\"";
            public const string gl_acc = "\"gl-acc\"";
            public const string rental_occ = "\"rental-occ\"";
            public const string ins_pcnt = "\"ins-pcnt\"";
            public const string ins_occ = "\"ins-occ\"";
            public const string ctrl_interim = "\"ctrl-interim\"";
            public const string ctrl_hse = "\"ctrl-hse\"";
            public const string int_income = "\"int-income\"";
            public const string std_amt = "\"std-amt\"";
            public const string subs_vote = "\"subs-vote\"";
            public const string vat = "\"vat\"";
            public const string cap_dt = "\"cap-dt\"";
            public const string agree_sch = "\"agree-sch\"";
            public const string fac_start_perc = "\"fac-start-perc\"";
            public const string fac_end_perc = "\"fac-end-perc\"";
            public const string fee_perfgaur_min = "\"fee-perfgaur-min\"";
            public const string fee_perfgaur_perc = "\"fee-perfgaur-perc\"";
            public const string fee_invgate_min = "\"fee-invgate-min\"";
            public const string fee_invgate_perc = "\"fee-invgate-perc\"";
            public const string appl_expire_days = "\"appl-expire-days\"";
            public const string type = "\"type\"";
        }
        public int    scheme { get; set; }
        public string descrip { get; set; } = String.Empty;
        public string ivote { get; set; } = String.Empty;
        public string ctrl_vote { get; set; } = String.Empty;
        public int    bmf_type { get; set; }
        public string freq { get; set; } = String.Empty;
        public int    tdf_dt { get; set; }
        public int    subs_dt { get; set; }
        public bool   dr_iface { get; set; }
        public string br_desc { get; set; } = String.Empty;
        public bool   auto_rcpt { get; set; }
        public bool   cap_int { get; set; }
        public int    int_dt { get; set; }
        public string raise_sund { get; set; } = String.Empty;
        public string gl_acc { get; set; } = String.Empty;
        public int    rental_occ { get; set; }
        public decimal ins_pcnt { get; set; }
        public int    ins_occ { get; set; }
        public string ctrl_interim { get; set; } = String.Empty;
        public string ctrl_hse { get; set; } = String.Empty;
        public string int_income { get; set; } = String.Empty;
        /// <summary>
        /// Raw semicolon-joined amounts. Read std_amtValues for the parsed list.
        /// </summary>
        public string std_amt { get; set; } = String.Empty;
        /// <summary>
        /// Parsed afresh on every read. Empty entries are dropped, and "?", blank or unparsable
        /// parts give 0: "5;?;x" gives [5, 0, 0]. Parsing uses the invariant culture.
        /// </summary>
        public List<decimal> std_amtValues => string.IsNullOrEmpty(std_amt) ? new List<decimal>() : std_amt.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? d : 0m)).ToList();
        public string subs_vote { get; set; } = String.Empty;
        /// <summary>
        /// Text form of the vat amounts. vatValues re-parses it on every read, so each read builds
        /// a new list.
        /// </summary>
        public string vat { get; set; } = String.Empty;
        /// <summary>
        /// Same parsing as std_amtValues, applied to vat. NumberStyles.Number accepts surrounding
        /// spaces, a sign, a decimal point and comma group separators, but no exponent. So "15; 14
        /// ;1,500.25;1e2" gives [15, 14, 1500.25, 0]. A part too large for decimal also fails
        /// TryParse and becomes 0. A null or empty vat gives an empty list.
        /// </summary>
        public List<decimal> vatValues => string.IsNullOrEmpty(vat) ? new List<decimal>() : vat.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? d : 0m)).ToList();
        public string type { get; set; } = String.Empty;
        /// <summary>
        /// cap_dt is an int, like tdf_dt, subs_dt and int_dt above, not a DateTime.
        /// </summary>
        public int cap_dt { get; set; }
        public bool agree_sch { get; set; }
        /// <summary>
        /// Percentages and fee limits are decimal, so they keep exact base-ten values without
        /// binary rounding.
        /// </summary>
        public decimal fac_start_perc { get; set; }
        public decimal fac_end_perc { get; set; }
        public decimal fee_perfgaur_min { get; set; }
        public decimal fee_perfgaur_perc { get; set; }
        public decimal fee_invgate_min { get; set; }
        public decimal fee_invgate_perc { get; set; }
        public int appl_expire_days { get; set; }
    }
}
