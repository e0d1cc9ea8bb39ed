/*
 * Holds one row of PUB.mungrp, which its attribute describes as a loan detail file, with a
 * settable property for each column. chairperson and birth_date are stored as single
 * semicolon-separated strings. Two read-only properties split them into typed lists every time
 * they are read. Those derived properties have no column constants, and each read builds a new
 * list, so changing a returned list never changes the stored string.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.mungrp", "inc", Description = "Loan Detail File")]
    internal class Mungrp
    {

        public int company { get; set; } = 0;
        public decimal acc { get; set; } = 0m;
        public string grp_title { get; set; } = string.Empty;
        public string first_names { get; set; } = string.Empty;
        public string surname { get; set; } = string.Empty;
        public string addr1 { get; set; } = string.Empty;
        public string addr2 { get; set; } = string.Empty;
        public string addr3 { get; set; } = string.Empty;
        public string postcode { get; set; } = string.Empty;
        public string id_no { get; set; } = string.Empty;
        public string tel_no { get; set; } = string.Empty;
        public string fax_no { get; set; } = string.Empty;
        public string chairperson { get; set; } = string.Empty;
        /// <summary>
        /// Splits chairperson on ';' and drops empty segments, then maps each segment to a bool.
        /// For example, "Yes;?;FALSE;1;no" gives [true, false, false, true, false]. An empty
        /// string, or one made only of separators such as ";;", gives an empty list. Positions line
        /// up with the non-empty segments only.
        /// </summary>
        public List<bool> chairpersonValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.chairperson))
                {
                    return this.chairperson.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (string.IsNullOrWhiteSpace(s) || s == "?") return false;
                            // bool.TryParse accepts true or false in any case, with surrounding
                            // whitespace. Anything else is true only when it is exactly "1" or
                            // "yes" in any case, so " 1" and "y" map to false.
                            return bool.TryParse(s, out bool b) ? b : (s.ToLower() == "yes" || s == "1" || s.ToLower() == "true");
                        })
                        .ToList();
                }
                return [];
            }
        }
        public string birth_date { get; set; } = string.Empty;
        /// <summary>
        /// Splits birth_date the same way, turning each non-empty segment into a DateTime. Blank or
        /// "?" segments and unparseable ones become DateTime.MinValue, so "2001-03-04;?;abc" gives
        /// [2001-03-04, MinValue, MinValue]. DateTime.TryParse uses the current culture, so a form
        /// like "04/03/2001" can read differently depending on the machine's settings.
        /// </summary>
        public List<DateTime> birth_dateValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.birth_date))
                {
                    return this.birth_date.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? DateTime.MinValue : (DateTime.TryParse(s, out DateTime d) ? d : DateTime.MinValue))
                        .ToList();
                }
                return [];
            }
        }

        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string acc = "\"acc\"";
            public const string grp_title = "\"grp-title\"";
            public const string first_names = "\"first-names\"";
            public const string surname = "\"surname\"";
            public const string addr1 = "\"addr1\"";
            public const string addr2 = "\"addr2\"";
            public const string addr3 = "\"addr3\"";
            public const string postcode = "\"postcode\"";
            public const string id_no = "\"id-no\"";
            public const string tel_no = "\"tel-no\"";
            public const string fax_no = "\"fax-no\"";
            public const string chairperson = "\"chairperson\"";
            public const string birth_date = "\"birth-date\"";
        }
    }
}
