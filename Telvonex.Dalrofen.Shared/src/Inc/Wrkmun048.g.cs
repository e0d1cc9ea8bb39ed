using System.Globalization;
using System.Data;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.wrkmun048", "inc", Description = "Annual Debit Raising Workfile. (Annual Debit Raising Workfile For Audit Trail And)")]
    internal class Wrkmun048
    {

        /// <summary>
        /// acc (Type: decimal)
        /// Property: acc
        /// Data column: "acc"
        /// </summary>
        public decimal acc { get; set; }

        /// <summary>
        /// dept (Type: integer)
        /// Property: dept
        /// Data column: "dept"
        /// </summary>
        public int dept { get; set; }

        /// <summary>
        /// tar-type (Type: integer)
        /// Property: tar_type
        /// Data column: "tar-type"
        /// </summary>
        public int tar_type { get; set; }

        /// <summary>
        /// tarif (Type: integer)
        /// Property: tarif
        /// Data column: "tarif"
        /// </summary>
        public int tarif { get; set; }

        /// <summary>
        /// site (Type: integer)
        /// Property: site
        /// Data column: "site"
        /// </summary>
        public int site { get; set; }

        /// <summary>
        /// bldg (Type: integer)
        /// Property: bldg
        /// Data column: "bldg"
        /// </summary>
        public int bldg { get; set; }

        /// <summary>
        /// bc-val (Type: integer)
        /// Property: bc_val
        /// Data column: "bc-val"
        /// </summary>
        public int bc_val { get; set; }

        /// <summary>
        /// sassess-rate (Type: decimal)
        /// Property: sassess_rate
        /// Data column: "sassess-rate"
        /// </summary>
        public decimal sassess_rate { get; set; }

        /// <summary>
        /// bassess-rate (Type: decimal)
        /// Property: bassess_rate
        /// Data column: "bassess-rate"
        /// </summary>
        public decimal bassess_rate { get; set; }

        /// <summary>
        /// sother-rate (Type: character)
        /// Property: sother_rate
        /// Data column: "sother-rate"
        /// Array size: 10.
        /// </summary>
        public string sother_rate { get; set; } = "";

        /// <summary>
        /// sother-rate header
        /// </summary>
        public List<decimal> sother_rateValues
        {
            get
            {
                if (string.IsNullOrEmpty(sother_rate))
                    return new List<decimal>();
                
                return sother_rate.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                  .Select(s =>
                                  {
                                      if (string.IsNullOrWhiteSpace(s) || s == "?")
                                          return 0m;
                                      if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val))
                                          return val;
                                      return 0m;
                                  }).ToList();
            }
        }

        /// <summary>
        /// bother-rate (Type: character)
        /// Property: bother_rate
        /// Data column: "bother-rate"
        /// Array size: 10.
        /// </summary>
        public string bother_rate { get; set; } = "";

        /// <summary>
        /// bother-rate header
        /// </summary>
        public List<decimal> bother_rateValues
        {
            get
            {
                if (string.IsNullOrEmpty(bother_rate))
                    return new List<decimal>();
                
                return bother_rate.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                  .Select(s =>
                                  {
                                      if (string.IsNullOrWhiteSpace(s) || s == "?")
                                          return 0m;
                                      if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val))
                                          return val;
                                      return 0m;
                                  }).ToList();
            }
        }

        /// <summary>
        /// sother-db (Type: character)
        /// Property: sother_db
        /// Data column: "sother-db"
        /// Array size: 10.
        /// </summary>
        public string sother_db { get; set; } = "";

        /// <summary>
        /// sother-db header
        /// </summary>
        public List<decimal> sother_dbValues
        {
            get
            {
                if (string.IsNullOrEmpty(sother_db))
                    return new List<decimal>();
                
                return sother_db.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                .Select(s =>
                                {
                                    if (string.IsNullOrWhiteSpace(s) || s == "?")
                                        return 0m;
                                    if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val))
                                        return val;
                                    return 0m;
                                }).ToList();
            }
        }

        /// <summary>
        /// bother-db (Type: character)
        /// Property: bother_db
        /// Data column: "bother-db"
        /// Array size: 10.
        /// </summary>
        public string bother_db { get; set; } = "";

        /// <summary>
        /// bother-db header
        /// </summary>
        public List<decimal> bother_dbValues
        {
            get
            {
                if (string.IsNullOrEmpty(bother_db))
                    return new List<decimal>();
                
                return bother_db.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                .Select(s =>
                                {
                                    if (string.IsNullOrWhiteSpace(s) || s == "?")
                                        return 0m;
                                    if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val))
                                        return val;
                                    return 0m;
                                }).ToList();
            }
        }

        /// <summary>
        /// bc-annual (Type: decimal)
        /// Property: bc_annual
        /// Data column: "bc-annual"
        /// </summary>
        public decimal bc_annual { get; set; }

        /// <summary>
        /// sv-pts (Type: integer)
        /// Property: sv_pts
        /// Data column: "sv-pts"
        /// </summary>
        public int sv_pts { get; set; }

        /// <summary>
        /// av-pts (Type: integer)
        /// Property: av_pts
        /// Data column: "av-pts"
        /// </summary>
        public int av_pts { get; set; }

        /// <summary>
        /// sassess-db (Type: decimal)
        /// Property: sassess_db
        /// Data column: "sassess-db"
        /// </summary>
        public decimal sassess_db { get; set; }

        /// <summary>
        /// bassess-db (Type: decimal)
        /// Property: bassess_db
        /// Data column: "bassess-db"
        /// </summary>
        public decimal bassess_db { get; set; }

        /// <summary>
        /// bmf-bal (Type: decimal)
        /// Property: bmf_bal
        /// Data column: "bmf-bal"
        /// </summary>
        public decimal bmf_bal { get; set; }

        /// <summary>
        /// pcnt (Type: decimal)
        /// Property: pcnt
        /// Data column: "pcnt"
        /// </summary>
        public decimal pcnt { get; set; }

        /// <summary>
        /// rcpt-code (Type: character)
        /// Property: rcpt_code
        /// Data column: "rcpt-code"
        /// </summary>
        public string rcpt_code { get; set; } = "";

        /// <summary>
        /// discount (Type: decimal)
        /// Property: discount
        /// Data column: "discount"
        /// </summary>
        public decimal discount { get; set; }

        /// <summary>
        /// sv-amt (Type: decimal)
        /// Property: sv_amt
        /// Data column: "sv-amt"
        /// </summary>
        public decimal sv_amt { get; set; }

        /// <summary>
        /// av-amt (Type: decimal)
        /// Property: av_amt
        /// Data column: "av-amt"
        /// </summary>
        public decimal av_amt { get; set; }

        /// <summary>
        /// av-vat (Type: decimal)
        /// Property: av_vat
        /// Data column: "av-vat"
        /// </summary>
        public decimal av_vat { get; set; }

        /// <summary>
        /// sv-vat (Type: decimal)
        /// Property: sv_vat
        /// Data column: "sv-vat"
        /// </summary>
        public decimal sv_vat { get; set; }

        /// <summary>
        /// rt-vat (Type: decimal)
        /// Property: rt_vat
        /// Data column: "rt-vat"
        /// </summary>
        public decimal rt_vat { get; set; }

        /// <summary>
        /// company (Type: integer)
        /// Property: company
        /// Data column: "company"
        /// </summary>
        public int company { get; set; }

        /// <summary>
        /// subs-amt (Type: decimal)
        /// Property: subs_amt
        /// Data column: "subs-amt"
        /// </summary>
        public decimal subs_amt { get; set; }

        /// <summary>
        /// subs-vat (Type: decimal)
        /// Property: subs_vat
        /// Data column: "subs-vat"
        /// </summary>
        public decimal subs_vat { get; set; }

        /// <summary>
        /// extra (Type: decimal)
        /// Property: extra
        /// Data column: "extra"
        /// </summary>
        public decimal extra { get; set; }

        /// <summary>
        /// extra-vat (Type: decimal)
        /// Property: extra_vat
        /// Data column: "extra-vat"
        /// </summary>
        public decimal extra_vat { get; set; }

        /// <summary>
        /// reb-site (Type: decimal)
        /// Property: reb_site
        /// Data column: "reb-site"
        /// </summary>
        public decimal reb_site { get; set; }

        /// <summary>
        /// reb-bldg (Type: decimal)
        /// Property: reb_bldg
        /// Data column: "reb-bldg"
        /// </summary>
        public decimal reb_bldg { get; set; }

        /// <summary>
        /// sreb-db (Type: decimal)
        /// Property: sreb_db
        /// Data column: "sreb-db"
        /// </summary>
        public decimal sreb_db { get; set; }

        /// <summary>
        /// breb-db (Type: decimal)
        /// Property: breb_db
        /// Data column: "breb-db"
        /// </summary>
        public decimal breb_db { get; set; }

        /// <summary>
        /// period (Type: integer)
        /// Property: period
        /// Data column: "period"
        /// </summary>
        public int period { get; set; }

        /// <summary>
        /// erf-id (Type: decimal)
        /// Property: erf_id
        /// Data column: "erf-id"
        /// </summary>
        public decimal erf_id { get; set; }

        /// <summary>
        /// unit-id (Type: decimal)
        /// Property: unit_id
        /// Data column: "unit-id"
        /// </summary>
        public decimal unit_id { get; set; }

        /// <summary>
        /// serv-id (Type: decimal)
        /// Property: serv_id
        /// Data column: "serv-id"
        /// </summary>
        public decimal serv_id { get; set; }

        // ============================================================
        // COLUMN NAME CONSTANTS
        // For use in Dapper Dynamic parameters and SQL queries
        // Usage: new { [Wrkmun048.Columns.acc] = value }
        // Provides compile-time safety for dynamic queries
        // ============================================================
        internal static class Columns
        {
            /// <summary>
            /// acc (Type: decimal)
            /// Data column: "acc"
            /// </summary>
            public const string acc = "\"acc\"";

            /// <summary>
            /// dept (Type: integer)
            /// Data column: "dept"
            /// </summary>
            public const string dept = "\"dept\"";

            /// <summary>
            /// tar-type (Type: integer)
            /// Data column: "tar-type"
            /// </summary>
            public const string tar_type = "\"tar-type\"";

            /// <summary>
            /// tarif (Type: integer)
            /// Data column: "tarif"
            /// </summary>
            public const string tarif = "\"tarif\"";

            /// <summary>
            /// site (Type: integer)
            /// Data column: "site"
            /// </summary>
            public const string site = "\"site\"";

            /// <summary>
            /// bldg (Type: integer)
            /// Data column: "bldg"
            /// </summary>
            public const string bldg = "\"bldg\"";

            /// <summary>
            /// bc-val (Type: integer)
            /// Data column: "bc-val"
            /// </summary>
            public const string bc_val = "\"bc-val\"";

            /// <summary>
            /// sassess-rate (Type: decimal)
            /// Data column: "sassess-rate"
            /// </summary>
            public const string sassess_rate = "\"sassess-rate\"";

            /// <summary>
            /// bassess-rate (Type: decimal)
            /// Data column: "bassess-rate"
            /// </summary>
            public const string bassess_rate = "\"bassess-rate\"";

            /// <summary>
            /// sother-rate (Type: character)
            /// Data column: "sother-rate"
            /// </summary>
            public const string sother_rate = "\"sother-rate\"";

            /// <summary>
            /// bother-rate (Type: character)
            /// Data column: "bother-rate"
            /// </summary>
            public const string bother_rate = "\"bother-rate\"";

            /// <summary>
            /// sother-db (Type: character)
            /// Data column: "sother-db"
            /// </summary>
            public const string sother_db = "\"sother-db\"";

            /// <summary>
            /// bother-db (Type: character)
            /// Data column: "bother-db"
            /// </summary>
            public const string bother_db = "\"bother-db\"";

            /// <summary>
            /// bc-annual (Type: decimal)
            /// Data column: "bc-annual"
            /// </summary>
            public const string bc_annual = "\"bc-annual\"";

            /// <summary>
            /// sv-pts (Type: integer)
            /// Data column: "sv-pts"
            /// </summary>
            public const string sv_pts = "\"sv-pts\"";

            /// <summary>
            /// av-pts (Type: integer)
            /// Data column: "av-pts"
            /// </summary>
            public const string av_pts = "\"av-pts\"";

            /// <summary>
            /// sassess-db (Type: decimal)
            /// Data column: "sassess-db"
            /// </summary>
            public const string sassess_db = "\"sassess-db\"";

            /// <summary>
            /// bassess-db (Type: decimal)
            /// Data column: "bassess-db"
            /// </summary>
            public const string bassess_db = "\"bassess-db\"";

            /// <summary>
            /// bmf-bal (Type: decimal)
            /// Data column: "bmf-bal"
            /// </summary>
            public const string bmf_bal = "\"bmf-bal\"";

            /// <summary>
            /// pcnt (Type: decimal)
            /// Data column: "pcnt"
            /// </summary>
            public const string pcnt = "\"pcnt\"";

            /// <summary>
            /// rcpt-code (Type: character)
            /// Data column: "rcpt-code"
            /// </summary>
            public const string rcpt_code = "\"rcpt-code\"";

            /// <summary>
            /// discount (Type: decimal)
            /// Data column: "discount"
            /// </summary>
            public const string discount = "\"discount\"";

            /// <summary>
            /// sv-amt (Type: decimal)
            /// Data column: "sv-amt"
            /// </summary>
            public const string sv_amt = "\"sv-amt\"";

            /// <summary>
            /// av-amt (Type: decimal)
            /// Data column: "av-amt"
            /// </summary>
            public const string av_amt = "\"av-amt\"";

            /// <summary>
            /// av-vat (Type: decimal)
            /// Data column: "av-vat"
            /// </summary>
            public const string av_vat = "\"av-vat\"";

            /// <summary>
            /// sv-vat (Type: decimal)
            /// Data column: "sv-vat"
            /// </summary>
            public const string sv_vat = "\"sv-vat\"";

            /// <summary>
            /// rt-vat (Type: decimal)
            /// Data column: "rt-vat"
            /// </summary>
            public const string rt_vat = "\"rt-vat\"";

            /// <summary>
            /// company (Type: integer)
            /// Data column: "company"
            /// </summary>
            public const string company = "\"company\"";

            /// <summary>
            /// subs-amt (Type: decimal)
            /// Data column: "subs-amt"
            /// </summary>
            public const string subs_amt = "\"subs-amt\"";

            /// <summary>
            /// subs-vat (Type: decimal)
            /// Data column: "subs-vat"
            /// </summary>
            public const string subs_vat = "\"subs-vat\"";

            /// <summary>
            /// extra (Type: decimal)
            /// Data column: "extra"
            /// </summary>
            public const string extra = "\"extra\"";

            /// <summary>
            /// extra-vat (Type: decimal)
            /// Data column: "extra-vat"
            /// </summary>
            public const string extra_vat = "\"extra-vat\"";

            /// <summary>
            /// reb-site (Type: decimal)
            /// Data column: "reb-site"
            /// </summary>
            public const string reb_site = "\"reb-site\"";

            /// <summary>
            /// reb-bldg (Type: decimal)
            /// Data column: "reb-bldg"
            /// </summary>
            public const string reb_bldg = "\"reb-bldg\"";

            /// <summary>
            /// sreb-db (Type: decimal)
            /// Data column: "sreb-db"
            /// </summary>
            public const string sreb_db = "\"sreb-db\"";

            /// <summary>
            /// breb-db (Type: decimal)
            /// Data column: "breb-db"
            /// </summary>
            public const string breb_db = "\"breb-db\"";

            /// <summary>
            /// period (Type: integer)
            /// Data column: "period"
            /// </summary>
            public const string period = "\"period\"";

            /// <summary>
            /// erf-id (Type: decimal)
            /// Data column: "erf-id"
            /// </summary>
            public const string erf_id = "\"erf-id\"";

            /// <summary>
            /// unit-id (Type: decimal)
            /// Data column: "unit-id"
            /// </summary>
            public const string unit_id = "\"unit-id\"";

            /// <summary>
            /// serv-id (Type: decimal)
            /// Data column: "serv-id"
            /// </summary>
            public const string serv_id = "\"serv-id\"";
        }
    }
}
