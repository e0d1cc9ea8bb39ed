/*
 * Maps one row of table PUB.iglarf and keeps the approved column as raw semicolon-separated text.
 * approvedValues turns that text into a list of booleans each time it is read. Dates start at
 * DateTime.MinValue and strings as empty, so an unset string field is not null unless a caller
 * assigns null.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglarf", "exd", Description = "Authorization Request File")]
    internal class Iglarf
    {
        #region Properties
        public int arf_no { get; set; }
        public int company { get; set; }
        public string signon { get; set; } = string.Empty;
        public decimal amt { get; set; }
        public string descr { get; set; } = string.Empty;
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public string approval_pass_code { get; set; } = string.Empty;
        public string approval_code { get; set; } = string.Empty;
        public string arf_prog { get; set; } = string.Empty;
        public string approved { get; set; } = string.Empty;
        /// <summary>
        /// Each piece becomes true when bool.TryParse accepts it as true, or when it is "yes" in
        /// any case, or "1"; everything else, including "?", "0", "no" and blanks, is false.
        /// Example: "Yes;?;1;false" gives true, false, true, false, and the empty pieces from ";;"
        /// are dropped rather than counted as false.
        /// </summary>
        public List<bool> approvedValues
        {
            get
            {
                if (!string.IsNullOrEmpty(approved))
                {
                    return approved.Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(s =>
                        {
                            if (String.IsNullOrWhiteSpace(s) || s == "?")
                                return false;
                            return bool.TryParse(s, out var val) ? val : s.ToLower() == "yes" || s == "1" || s.ToLower() == "true";
                        })
                        .ToList();
                }
                return new List<bool>();
            }
        }
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string arf_no = "\"arf-no\"";
            public const string company = "\"company\"";
            public const string signon = "\"signon\"";
            public const string amt = "\"amt\"";
            public const string descr = "\"descr\"";
            public const string eff_date = "\"eff-date\"";
            public const string approval_pass_code = "\"approval-pass-code\"";
            public const string approval_code = "\"approval-code\"";
            public const string arf_prog = "\"arf-prog\"";
            public const string approved = "\"approved\"";
        }
        #endregion
    }
}
