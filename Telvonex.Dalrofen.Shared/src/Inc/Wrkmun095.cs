using System.Globalization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    ///     Interim Debit Raising Workfile. (Interim Debit Raising Work File)
    /// </summary>
    [Metadata.TableMetadata("PUB.wrkmun095", "inc", Description = "Interim Debit Raising Workfile. (Interim Debit Raising Work File)")]
    internal class Wrkmun095
    {
        /// <summary>Field: acc</summary>
        public decimal acc                       { get; set; }

        /// <summary>Field: dept</summary>
        public int dept                          { get; set; }

        /// <summary>Field: tar-type</summary>
        public int tar_type                      { get; set; }

        /// <summary>Field: tarif</summary>
        public int tarif                         { get; set; }

        /// <summary>Field: site</summary>
        public int site                          { get; set; }

        /// <summary>Field: bldg</summary>
        public int bldg                          { get; set; }

        /// <summary>Field: sassess-rate</summary>
        public decimal sassess_rate              { get; set; }

        /// <summary>Field: bassess-rate</summary>
        public decimal bassess_rate              { get; set; }

        /// <summary>Field: sother-rate</summary>
        public string sother_rate                { get; set; } = string.Empty;

        // Derived accessor for sother_rate
        /// <summary>
        /// Strongly-typed access to sother_rate as array.
        /// </summary>
        public List<decimal> sother_rateValues
        {
            // Rebuilt on every read from sother_rate; empty slots are dropped, and "?", blank or
            // unparseable entries become 0m.
            get {
                // Split using ';' and return a strongly typed List<decimal>
                if (!string.IsNullOrEmpty(sother_rate))
                {
                    // Index alignment with sother_dbValues holds only when neither string contains
                    // empty slots, because RemoveEmptyEntries shifts later entries left.
                    return sother_rate
                        .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (string.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;
                            // Parsing uses the invariant culture, so the decimal separator in stored
                            // text is a dot whatever the running culture.
                            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                        })
                        .ToList();
                }
                // Never null; an empty or null source gives a fresh empty list.
                return new List<decimal>();
            }
        }

        /// <summary>Field: bother-rate</summary>
        public string bother_rate                { get; set; } = string.Empty;

        // Derived accessor for bother_rate
        /// <summary>
        /// Strongly-typed access to bother_rate as array.
        /// </summary>
        public List<decimal> bother_rateValues
        {
            get {
                // Split using ';' and return a strongly typed List<decimal>
                if (!string.IsNullOrEmpty(bother_rate))
                {
                    // Same rules as sother_rateValues: "?" becomes 0m in place, and empty slots
                    // are removed, which shifts positions.
                    return bother_rate
                        .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (string.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;
                            // A failed parse becomes 0m, not an error, so a zero rate here may
                            // mean bad input.
                            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                        })
                        .ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>Field: sassess-db</summary>
        public decimal sassess_db                { get; set; }

        /// <summary>Field: bassess-db</summary>
        public decimal bassess_db                { get; set; }

        /// <summary>Field: sother-db</summary>
        public string sother_db                  { get; set; } = string.Empty;

        // Derived accessor for sother_db
        /// <summary>
        /// Strongly-typed access to sother_db as array.
        /// </summary>
        public List<decimal> sother_dbValues
        {
            get {
                // Split using ';' and return a strongly typed List<decimal>
                if (!string.IsNullOrEmpty(sother_db))
                {
                    // Same parsing rules as sother_rateValues; the list is a snapshot, so writing
                    // to it does not change sother_db.
                    return sother_db
                        .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (string.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;
                            // An unparseable debit becomes 0m, so totals over this list can
                            // silently under-count.
                            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                        })
                        .ToList();
                }
                return new List<decimal>();
            }
        }

        /// <summary>Field: bother-db</summary>
        public string bother_db                  { get; set; } = string.Empty;

        // Derived accessor for bother_db
        /// <summary>
        /// Strongly-typed access to bother_db as array.
        /// </summary>
        public List<decimal> bother_dbValues
        {
            get {
                // Split using ';' and return a strongly typed List<decimal>
                if (!string.IsNullOrEmpty(bother_db))
                {
                    // Same parsing rules as sother_rateValues; compare lengths before pairing with
                    // bother_rateValues by index.
                    return bother_db
                        .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (string.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;
                            // An invariant-culture parse; an invalid entry becomes 0m.
                            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                        })
                        .ToList();
                }
                // Empty input gives an empty list, never null.
                return new List<decimal>();
            }
        }

        /// <summary>Field: discount</summary>
        public decimal discount                  { get; set; }

        /// <summary>Field: bmf-bal</summary>
        public decimal bmf_bal                   { get; set; }

        /// <summary>Field: pcnt</summary>
        public decimal pcnt                      { get; set; }

        /// <summary>Field: rcpt-code</summary>
        public string rcpt_code                  { get; set; } = string.Empty;

        /// <summary>Field: pds</summary>
        public int pds                           { get; set; }

        /// <summary>Field: rt-vat</summary>
        public decimal rt_vat                    { get; set; }

        /// <summary>Field: sv-amt</summary>
        public decimal sv_amt                    { get; set; }

        /// <summary>Field: sv-vat</summary>
        public decimal sv_vat                    { get; set; }

        /// <summary>Field: av-amt</summary>
        public decimal av_amt                    { get; set; }

        /// <summary>Field: av-vat</summary>
        public decimal av_vat                    { get; set; }

        /// <summary>Field: bc-cred</summary>
        public decimal bc_cred                   { get; set; }

        /// <summary>Field: company</summary>
        public int company                       { get; set; }

        /// <summary>Field: subs-amt</summary>
        public decimal subs_amt                  { get; set; }

        /// <summary>Field: subs-vat</summary>
        public decimal subs_vat                  { get; set; }

        /// <summary>Field: period</summary>
        public int period                        { get; set; }

        /// <summary>Field: erf-id</summary>
        public decimal erf_id                    { get; set; }

        /// <summary>Field: unit-id</summary>
        public decimal unit_id                   { get; set; }

        /// <summary>Field: serv-id</summary>
        public decimal serv_id                   { get; set; }

        /// <summary>
        /// Quoted column names for SQL text, needed for hyphenated columns such as "sassess-rate";
        /// keep each entry matching its property when adding fields.
        /// </summary>
        internal static class Columns
        {
            public const string acc = "\"acc\"";
            public const string dept = "\"dept\"";
            public const string tar_type = "\"tar-type\"";
            public const string tarif = "\"tarif\"";
            public const string site = "\"site\"";
            public const string bldg = "\"bldg\"";
            public const string sassess_rate = "\"sassess-rate\"";
            public const string bassess_rate = "\"bassess-rate\"";
            public const string sother_rate = "\"sother-rate\"";
            public const string bother_rate = "\"bother-rate\"";
            public const string sassess_db = "\"sassess-db\"";
            public const string bassess_db = "\"bassess-db\"";
            public const string sother_db = "\"sother-db\"";
            public const string bother_db = "\"bother-db\"";
            public const string discount = "\"discount\"";
            public const string bmf_bal = "\"bmf-bal\"";
            public const string pcnt = "\"pcnt\"";
            public const string rcpt_code = "\"rcpt-code\"";
            public const string pds = "\"pds\"";
            public const string rt_vat = "\"rt-vat\"";
            public const string sv_amt = "\"sv-amt\"";
            public const string sv_vat = "\"sv-vat\"";
            public const string av_amt = "\"av-amt\"";
            public const string av_vat = "\"av-vat\"";
            public const string bc_cred = "\"bc-cred\"";
            public const string company = "\"company\"";
            public const string subs_amt = "\"subs-amt\"";
            public const string subs_vat = "\"subs-vat\"";
            public const string period = "\"period\"";
            public const string erf_id = "\"erf-id\"";
            public const string unit_id = "\"unit-id\"";
            public const string serv_id = "\"serv-id\"";
        }
    }
}
