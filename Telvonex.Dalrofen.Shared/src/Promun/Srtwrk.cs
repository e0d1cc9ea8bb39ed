/*
 * Represents a PUB.srtwrk row in which w_date, w_amt, w_log and w_amt1 to w_amt9 each pack several
 * values into one semicolon-separated string. Each of these packed columns is also exposed as a
 * read-only typed list. Every ...Values getter splits its string on ';' and drops empty pieces. It
 * then parses each remaining piece and turns blank, "?" or unreadable pieces into a default
 * (MinValue, 0 or false), so a bad piece does not throw. The lists are rebuilt on each read and
 * are detached, so editing a returned list leaves the stored string unchanged.
 */
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// General Temporary File. (Sort Work File)
/// </summary>
[TableMetadata("PUB.srtwrk", "promun", Description = "General Temporary File. (Sort Work File)")]
internal class Srtwrk
{
    /// <summary>
    /// file_no, tty, key_1 to key_5, w_char and w_vat are plain fields. Only the packed strings get
    /// a typed list.
    /// </summary>
    public int file_no { get; set; }

    /// <summary>
    /// RemoveEmptyEntries turns "a;;b" into two pieces, so positions shift when a value is left
    /// empty. A " " piece survives the split and becomes MinValue in its own slot.
    /// </summary>
    public System.Collections.Generic.List<System.DateTime> w_dateValues
    {
        get
        {
            if (!string.IsNullOrEmpty(w_date))
            {
                return w_date.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
                    {
                        // Whitespace-only pieces and the "?" marker both become DateTime.MinValue,
                        // the same value the date properties in these entities hold when unset.
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return System.DateTime.MinValue;
                        // This DateTime.TryParse call uses the current culture, unlike the
                        // invariant-culture amount getters below, so how a piece reads depends on
                        // the machine's settings.
                        if (System.DateTime.TryParse(s, out var v)) return v;
                        // Text that fails to parse also yields MinValue, so after conversion it
                        // cannot be told apart from a "?" entry.
                        return System.DateTime.MinValue;
                    }).ToList();
            }
            // A null or empty w_date skips the split and returns a new empty list, not a list
            // holding one default.
            return new System.Collections.Generic.List<System.DateTime>();
        }
    }

    public string tty { get; set; } = string.Empty;

    public string key_1 { get; set; } = string.Empty;

    public string key_2 { get; set; } = string.Empty;

    public string key_3 { get; set; } = string.Empty;

    public string key_4 { get; set; } = string.Empty;

    public string key_5 { get; set; } = string.Empty;

    /// <summary>
    /// w_date is the stored text behind w_dateValues, and writing it is the only way to change
    /// those dates.
    /// </summary>
    public string w_date { get; set; } = string.Empty;

    public string w_amt { get; set; } = string.Empty;

    /// <summary>
    /// Example: w_amt "12.50;?;abc; ;-3" splits into five pieces and yields 12.50, 0, 0, 0 and -3,
    /// because "?", letters and whitespace all fall back to 0m.
    /// </summary>
    public System.Collections.Generic.List<decimal> w_amtValues
    {
        get
        {
            if (!string.IsNullOrEmpty(w_amt))
            {
                return w_amt.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
                    {
                        // Blank and "?" pieces are caught before any parse attempt, so they give
                        // 0m directly.
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                        // decimal.TryParse uses the invariant culture, so "1.5" reads the same
                        // on every machine.
                        if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v)) return v;
                        // NumberStyles.Number accepts a leading sign and comma group separators,
                        // so "1,234.5" gives 1234.5. "1.234,5" fails to parse and ends up here as
                        // 0m.
                        return 0m;
                    }).ToList();
            }
            // A null or empty w_amt returns a new empty list.
            return new System.Collections.Generic.List<decimal>();
        }
    }

    /// <summary>
    /// w_char has no typed list and is used as plain text.
    /// </summary>
    public string w_char { get; set; } = string.Empty;

    public string w_log { get; set; } = string.Empty;

    /// <summary>
    /// Example: w_log "yes;0;TRUE;?;Y" yields true, false, true, false, false. bool.TryParse
    /// accepts "TRUE" in any letter case, "yes" is caught by the fallback, and "0" and "Y" match
    /// nothing.
    /// </summary>
    public System.Collections.Generic.List<bool> w_logValues
    {
        get
        {
            if (!string.IsNullOrEmpty(w_log))
            {
                return w_log.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return false;
                        if (bool.TryParse(s, out var v)) return v;
                        // This line runs only after bool.TryParse has failed. "yes" matches in any
                        // letter case, and "1" matches only as that exact text.
                        return s.ToLower() == "yes" || s == "1" || s.ToLower() == "true";
                    }).ToList();
            }
            // A null or empty w_log returns a new empty list.
            return new System.Collections.Generic.List<bool>();
        }
    }

    /// <summary>
    /// w_vat is stored as a single decimal rather than packed text, so it has no list view and
    /// defaults to 0.
    /// </summary>
    public decimal w_vat { get; set; }

    /// <summary>
    /// w_amt1 to w_amt9 repeat the w_amt pattern: each string has its own ...Values getter with the
    /// same split and parse rules.
    /// </summary>
    public string w_amt1 { get; set; } = string.Empty;

    /// <summary>
    /// The ten decimal getters share no helper, so a change to the parse rules has to be made in
    /// each of them.
    /// </summary>
    public System.Collections.Generic.List<decimal> w_amt1Values
    {
        get
        {
            if (!string.IsNullOrEmpty(w_amt1))
            {
                return w_amt1.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                        if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v)) return v;
                        return 0m;
                    }).ToList();
            }
            return new System.Collections.Generic.List<decimal>();
        }
    }

    public string w_amt2 { get; set; } = string.Empty;

    public System.Collections.Generic.List<decimal> w_amt2Values
    {
        get
        {
            if (!string.IsNullOrEmpty(w_amt2))
            {
                return w_amt2.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                        if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v)) return v;
                        return 0m;
                    }).ToList();
            }
            return new System.Collections.Generic.List<decimal>();
        }
    }

    public string w_amt3 { get; set; } = string.Empty;

    public System.Collections.Generic.List<decimal> w_amt3Values
    {
        get
        {
            if (!string.IsNullOrEmpty(w_amt3))
            {
                return w_amt3.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                        if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v)) return v;
                        return 0m;
                    }).ToList();
            }
            return new System.Collections.Generic.List<decimal>();
        }
    }

    public string w_amt4 { get; set; } = string.Empty;

    public System.Collections.Generic.List<decimal> w_amt4Values
    {
        get
        {
            if (!string.IsNullOrEmpty(w_amt4))
            {
                return w_amt4.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                        if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v)) return v;
                        return 0m;
                    }).ToList();
            }
            return new System.Collections.Generic.List<decimal>();
        }
    }

    public string w_amt5 { get; set; } = string.Empty;

    public System.Collections.Generic.List<decimal> w_amt5Values
    {
        get
        {
            if (!string.IsNullOrEmpty(w_amt5))
            {
                return w_amt5.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                        if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v)) return v;
                        return 0m;
                    }).ToList();
            }
            return new System.Collections.Generic.List<decimal>();
        }
    }

    public string w_amt6 { get; set; } = string.Empty;

    public System.Collections.Generic.List<decimal> w_amt6Values
    {
        get
        {
            if (!string.IsNullOrEmpty(w_amt6))
            {
                return w_amt6.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                        if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v)) return v;
                        return 0m;
                    }).ToList();
            }
            return new System.Collections.Generic.List<decimal>();
        }
    }

    public string w_amt7 { get; set; } = string.Empty;

    public System.Collections.Generic.List<decimal> w_amt7Values
    {
        get
        {
            if (!string.IsNullOrEmpty(w_amt7))
            {
                return w_amt7.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                        if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v)) return v;
                        return 0m;
                    }).ToList();
            }
            return new System.Collections.Generic.List<decimal>();
        }
    }

    public string w_amt8 { get; set; } = string.Empty;

    public System.Collections.Generic.List<decimal> w_amt8Values
    {
        get
        {
            if (!string.IsNullOrEmpty(w_amt8))
            {
                return w_amt8.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                        if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v)) return v;
                        return 0m;
                    }).ToList();
            }
            return new System.Collections.Generic.List<decimal>();
        }
    }

    /// <summary>
    /// w_amt9 is the last packed amount, and its getter follows the same rules as w_amt.
    /// </summary>
    public string w_amt9 { get; set; } = string.Empty;

    public System.Collections.Generic.List<decimal> w_amt9Values
    {
        get
        {
            if (!string.IsNullOrEmpty(w_amt9))
            {
                return w_amt9.Split(';', System.StringSplitOptions.RemoveEmptyEntries).Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                        if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var v)) return v;
                        return 0m;
                    }).ToList();
            }
            return new System.Collections.Generic.List<decimal>();
        }
    }

    /// <summary>
    /// Lists only the stored columns. The ...Values lists have no entry here and no setter, since
    /// they are built from the strings.
    /// </summary>
    internal static class Columns
    {
        public const string tty = """tty""";
        public const string file_no = """file-no""";
        public const string key_1 = """key-1""";
        public const string key_2 = """key-2""";
        public const string key_3 = """key-3""";
        public const string key_4 = """key-4""";
        public const string key_5 = """key-5""";
        public const string w_date = """w-date""";
        public const string w_amt = """w-amt""";
        public const string w_char = """w-char""";
        public const string w_log = """w-log""";
        public const string w_vat = """w-vat""";
        public const string w_amt1 = """w-amt1""";
        public const string w_amt2 = """w-amt2""";
        public const string w_amt3 = """w-amt3""";
        public const string w_amt4 = """w-amt4""";
        public const string w_amt5 = """w-amt5""";
        public const string w_amt6 = """w-amt6""";
        public const string w_amt7 = """w-amt7""";
        public const string w_amt8 = """w-amt8""";
        public const string w_amt9 = """w-amt9""";
    }
}
