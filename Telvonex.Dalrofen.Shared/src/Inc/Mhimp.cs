/*
 * Holds one row of the PUB.mhimp table as plain properties with no behaviour of its own. The
 * nested Columns class gives each database column name wrapped in double quotes, so hyphenated
 * names can go straight into SQL as delimited identifiers. The properties use underscores where
 * the columns use hyphens.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Loans Impairment History File. [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.mhimp", "inc", Description = "Impairment")]
    internal class Mhimp
    {
        /// <summary>
        /// Each constant pairs with the property of the same name, with a hyphen in place of the
        /// underscore: sec_value maps to sec-value, and bal_year maps to bal-year.
        /// </summary>
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string acc = "\"acc\"";
            public const string scheme = "\"scheme\"";
            public const string category = "\"category\"";
            public const string sec_value = "\"sec-value\"";
            public const string year1 = "\"year1\"";
            public const string year2 = "\"year2\"";
            public const string year3 = "\"year3\"";
            public const string bal_year = "\"bal-year\"";
            public const string capital = "\"capital\"";
            public const string cap_date = "\"cap-date\"";
            public const string year0 = "\"year0\"";
            public const string comments = "\"comments\"";
        }
        public int    company { get; set; }
        public decimal acc { get; set; }
        public int    scheme { get; set; }
        public string category { get; set; } = String.Empty;
        public decimal sec_value { get; set; }
        public decimal year1 { get; set; }
        public decimal year2 { get; set; }
        public decimal year3 { get; set; }
        public int    bal_year { get; set; }
        public decimal capital { get; set; }
        /// <summary>
        /// Starts at DateTime.MinValue, not null. Test for that value to tell an unset cap_date
        /// from a loaded one.
        /// </summary>
        public DateTime cap_date { get; set; } = DateTime.MinValue;
        public decimal year0 { get; set; }
        public string comments { get; set; } = String.Empty;
    }
}
