/*
 * Holds one row of the PUB.crdsmf table, described as the standard entry master file, and adds
 * gl_amtValues, which reads the semicolon-separated text in gl_amt as a list of decimals. The raw
 * string stays the stored value. The list is built afresh on every get, so editing a returned list
 * leaves gl_amt unchanged.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using System.Collections.Generic;
    using System.Globalization;
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.crdsmf", "exd", Description = "Standard Entry Master File")]
    internal class Crdsmf
    {
        public int br_code { get; set; }
        public int account { get; set; }
        public int ref_no { get; set; }
        public int bank_code { get; set; }
        public string description { get; set; } = string.Empty;
        public decimal amount { get; set; }
        
        /// <summary>
        /// gl_acc and gl_amt are both plain strings here, and only gl_amt has a parsed view.
        /// </summary>
        public string gl_acc { get; set; } = string.Empty;
        public string gl_amt { get; set; } = string.Empty;
        
        public List<decimal> gl_amtValues
        {
             get
             {
                     if (!string.IsNullOrEmpty(gl_amt))
                     {
                              // RemoveEmptyEntries drops empty segments, so "10.5;;?;abc" yields
                              // three items: 10.5, then 0 for "?", then 0 for the unparsable
                              // "abc".
                              return gl_amt.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                                  .Select(s => 
                                  {
                                           if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                                           // decimal.TryParse uses the invariant culture, so the
                                           // decimal separator that is accepted is a dot whatever
                                           // the thread culture. A failed parse gives 0 and no error.
                                           return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                                  })
                                  .ToList();
                     }
                     // A null or empty gl_amt gives an empty list, never null.
                     return new List<decimal>();
             }
        }

        public string sort_key { get; set; } = string.Empty;

        public int company { get; set; }

        /// <summary>
        /// Column names are quoted and hyphenated, so ref_no becomes "ref-no".
        /// </summary>
        internal static class Columns
        {
            public const string br_code = "\"br-code\"";
            public const string account = "\"account\"";
            public const string ref_no = "\"ref-no\"";
            public const string description = "\"description\"";
            public const string bank_code = "\"bank-code\"";
            public const string amount = "\"amount\"";
            public const string gl_acc = "\"gl-acc\"";
            public const string gl_amt = "\"gl-amt\"";
            public const string sort_key = "\"sort-key\"";
            public const string company = "\"company\"";
        }
    }
}
