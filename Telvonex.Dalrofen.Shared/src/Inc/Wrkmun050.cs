using System.Globalization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    ///     Debit Raising Workfile. (Montly Debit Raising Stats)
    /// </summary>
    [Metadata.TableMetadata("PUB.wrkmun050", "inc", Description = "Debit Raising Workfile. (Montly Debit Raising Stats)")]
    internal class Wrkmun050
    {
        /// <summary>Field: dept</summary>
        public int      dept                    { get; set; }

        /// <summary>Field: cons-code</summary>
        public int      cons_code               { get; set; }

        /// <summary>Field: type</summary>
        public int      type                    { get; set; }

        /// <summary>Field: tarif</summary>
        public int      tarif                   { get; set; }

        /// <summary>Field: no-accts</summary>
        public string   no_accts                { get; set; } = string.Empty;

        // Derived accessor for no_accts
        /// <summary>
        /// Strongly-typed access to no_accts as array.
        /// </summary>
        public List<int> no_acctsValues
        {
            // Recomputed on every read: each access splits and parses the stored string afresh, so
            // callers that index repeatedly should keep the returned list rather than re-read the
            // property.
            get {
                // Split using ';' and return a strongly typed List<int>
                if (!string.IsNullOrEmpty(no_accts))
                {
                    // RemoveEmptyEntries drops blank slots, so "3;;5" yields [3, 5] and positions
                    // after a gap shift left; list index is not a reliable slot number when the
                    // string has empty entries.
                    return no_accts
                        .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            // A "?" entry (an unknown value) and a whitespace-only entry both
                            // become 0 but keep their position, so "4;?;7" yields [4, 0, 7].
                            if (string.IsNullOrWhiteSpace(s) || s == "?")
                                return 0;
                            // Unparseable or out-of-range text becomes 0 rather than throwing, so
                            // a bad entry is indistinguishable from a real zero. Parsing uses the
                            // current culture.
                            return int.TryParse(s, out var val) ? val : 0;
                        })
                        .ToList();
                }
                // Empty string gives an empty list, never null; a null value set by a mapper also
                // lands here.
                return new List<int>();
            }
        }


        /// <summary>Field: basic</summary>
        public string  basic             { get; set; } = string.Empty;

        // Derived accessor for basic
        /// <summary>
        /// Strongly-typed access to basic as array.
        /// </summary>
        public List<decimal> basicValues
        {
            get {
                // Split using ';' and return a strongly typed List<decimal>
                if (!string.IsNullOrEmpty(basic))
                {
                    // Same split rules as no_acctsValues: empty slots are dropped, "?" and blanks
                    // become 0m, unparseable text becomes 0m.
                    return basic
                        .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (string.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;
                            // Uses the invariant culture, so "12.50;3" parses to [12.50, 3]
                            // under any culture.
                            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                        })
                        .ToList();
                }
                // Never null; an empty source gives a new empty list on each read.
                return new List<decimal>();
            }
        }


        /// <summary>Field: units</summary>
        public string  units             { get; set; } = string.Empty;

        // Derived accessor for units
        /// <summary>
        /// Strongly-typed access to units as array.
        /// </summary>
        public List<decimal> unitsValues
        {
            get {
                // Split using ';' and return a strongly typed List<decimal>
                if (!string.IsNullOrEmpty(units))
                {
                    // Same parsing rules as basicValues; the list is rebuilt on every access, so
                    // edits to it are not written back to units.
                    return units
                        .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (string.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;
                            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                        })
                        .ToList();
                }
                return new List<decimal>();
            }
        }


        /// <summary>Field: amt</summary>
        public string  amt               { get; set; } = string.Empty;

        // Derived accessor for amt
        /// <summary>
        /// Strongly-typed access to amt as array.
        /// </summary>
        public List<decimal> amtValues
        {
            get {
                // Split using ';' and return a strongly typed List<decimal>
                if (!string.IsNullOrEmpty(amt))
                {
                    // Same parsing rules as basicValues; a "?" slot yields 0m in place, so sums
                    // over this list treat unknown amounts as zero.
                    return amt
                        .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (string.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;
                            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                        })
                        .ToList();
                }
                return new List<decimal>();
            }
        }


        /// <summary>Field: excess</summary>
        public decimal excess            { get; set; }

        /// <summary>Field: v-flg</summary>
        public int      v_flg                   { get; set; }

        /// <summary>Field: company</summary>
        public int      company                 { get; set; }

        /// <summary>Field: subs-amt</summary>
        public decimal  subs_amt                { get; set; }

        /// <summary>Field: est-amt</summary>
        public string   est_amt                 { get; set; } = string.Empty;

        // Derived accessor for est_amt
        /// <summary>
        /// Strongly-typed access to est_amt as array.
        /// </summary>
        public List<decimal> est_amtValues
        {
            get {
                // Split using ';' and return a strongly typed List<decimal>
                if (!string.IsNullOrEmpty(est_amt))
                {
                    // Same parsing rules as basicValues; changes to the returned list do not alter
                    // est_amt.
                    return est_amt
                        .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (string.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;
                            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                        })
                        .ToList();
                }
                return new List<decimal>();
            }
        }


        /// <summary>Field: est-units</summary>
        public string   est_units               { get; set; } = string.Empty;

        // Derived accessor for est_units
        /// <summary>
        /// Strongly-typed access to est_units as array.
        /// </summary>
        public List<decimal> est_unitsValues
        {
            get {
                // Split using ';' and return a strongly typed List<decimal>
                if (!string.IsNullOrEmpty(est_units))
                {
                    // Same parsing rules as basicValues; dropped empty slots can misalign this
                    // list with est_amtValues by index.
                    return est_units
                        .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (string.IsNullOrWhiteSpace(s) || s == "?")
                                return 0m;
                            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                        })
                        .ToList();
                }
                return new List<decimal>();
            }
        }


        /// <summary>Field: tr-date</summary>
        public DateTime tr_date                 { get; set; } = DateTime.MinValue;

        /// <summary>Field: sub-cat</summary>
        public int      sub_cat                 { get; set; }

        /// <summary>Field: ward</summary>
        public string   ward                    { get; set; } = string.Empty;

        /// <summary>Field: category</summary>
        public int      category                { get; set; }

        /// <summary>Field: zone</summary>
        public int      zone                    { get; set; }

        /// <summary>
        /// Quoted column names for SQL text, needed because the real names contain hyphens, such as
        /// "cons-code", which are not valid unquoted identifiers.
        /// </summary>
        internal static class Columns
        {
            public const string dept = "\"dept\"";
            public const string cons_code = "\"cons-code\"";
            public const string type = "\"type\"";
            public const string tarif = "\"tarif\"";
            public const string no_accts = "\"no-accts\"";
            public const string basic = "\"basic\"";
            public const string units = "\"units\"";
            public const string amt = "\"amt\"";
            public const string excess = "\"excess\"";
            public const string v_flg = "\"v-flg\"";
            public const string company = "\"company\"";
            public const string subs_amt = "\"subs-amt\"";
            public const string est_amt = "\"est-amt\"";
            public const string est_units = "\"est-units\"";
            public const string tr_date = "\"tr-date\"";
            public const string sub_cat = "\"sub-cat\"";
            public const string ward = "\"ward\"";
            public const string category = "\"category\"";
            public const string zone = "\"zone\"";
        }
    }
}
