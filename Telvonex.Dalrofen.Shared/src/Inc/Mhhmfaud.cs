/*
 * Maps rows of the housing audit table named in the TableMetadata attribute onto a plain data
 * class, with one property per column. Most columns come in old_/new_ pairs, so a row records a
 * loan's values on both sides of a change, together with the audit date, time, action and company.
 * The raw old_amt and new_amt strings are parsed on demand into decimal lists, so set the string
 * before reading its list. The nested Columns class gives the quoted, hyphenated column names for
 * writing query text against the same table.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>Housing Audit File</summary>
[TableMetadata("PUB.mhhmfaud", "inc", Description = "Housing Audit File")]
internal class Mhhmfaud
{
    /// <summary>
    /// Each old_ field has a matching new_ field, so one row holds a loan's values both before and
    /// after a change.
    /// </summary>
    public int old_scheme { get; set; }
    public decimal old_acc { get; set; }
    public string old_s_or_r { get; set; } = string.Empty;
    public string old_ref { get; set; } = string.Empty;
    /// <summary>
    /// An unset date reads as DateTime.MinValue rather than null, so a check for a missing date
    /// must compare against MinValue.
    /// </summary>
    public DateTime old_p_date { get; set; } = DateTime.MinValue;
    public decimal old_p_price { get; set; }
    public decimal old_capt_amt { get; set; }
    public int old_periods { get; set; }
    public decimal old_int_rate { get; set; }
    public decimal old_curr_bal { get; set; }
    public decimal old_rpay_amt { get; set; }
    public decimal old_int_curr { get; set; }
    public decimal old_int_arr { get; set; }
    public decimal old_rpay_arr { get; set; }
    public string old_amt { get; set; } = string.Empty;
    /// <summary>
    /// Parses old_amt as ';' separated decimals, where "?" or unparsable text becomes 0 and empty
    /// pieces are dropped; "2;?" gives [2, 0].
    /// </summary>
    public List<decimal> old_amtValues
    {
        // The getter parses old_amt again on every read and returns a new list, so changing that
        // list never changes old_amt.
        get
        {
            // A null or empty old_amt yields an empty list, never null.
            if (!string.IsNullOrEmpty(old_amt))
            {
                // RemoveEmptyEntries drops the empty piece in "1;;2", giving [1, 2], so every
                // later value moves one slot forward.
                return [.. old_amt.Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(s => 
                {
                    // A whitespace-only piece such as " " survives RemoveEmptyEntries and is
                    // caught here as 0, as is "?".
                    if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                    // NumberStyles.Number allows surrounding spaces and group separators, so " 3 "
                    // reads as 3, while an out-of-range or non-numeric piece becomes 0.
                    return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                })];
            }
            // This returns an empty collection expression, so callers can use Count without a null
            // check.
            return [];
        }
    }
    public decimal old_bf_bal { get; set; }
    public int old_salary { get; set; }
    public int old_hse_val { get; set; }
    public bool old_subs_flg { get; set; }
    public decimal old_subs_amt { get; set; }
    /// <summary>
    /// The audit date and time are kept in separate fields, with aud_time held as text.
    /// </summary>
    public DateTime aud_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// aud_time is kept as raw text and is not parsed or combined with aud_date anywhere in this
    /// class.
    /// </summary>
    public string aud_time { get; set; } = string.Empty;
    /// <summary>
    /// The new_ block repeats the old_ block name for name, so comparing, for example, old_curr_bal
    /// with new_curr_bal shows how that column changed.
    /// </summary>
    public int new_scheme { get; set; }
    public decimal new_acc { get; set; }
    public string new_s_or_r { get; set; } = string.Empty;
    public string new_ref { get; set; } = string.Empty;
    public DateTime new_p_date { get; set; } = DateTime.MinValue;
    public decimal new_p_price { get; set; }
    public decimal new_capt_amt { get; set; }
    public int new_periods { get; set; }
    public decimal new_int_rate { get; set; }
    public decimal new_curr_bal { get; set; }
    public decimal new_rpay_amt { get; set; }
    public decimal new_int_curr { get; set; }
    public decimal new_int_arr { get; set; }
    public decimal new_rpay_arr { get; set; }
    public string new_amt { get; set; } = string.Empty;
    /// <summary>
    /// new_amtValues parses like old_amtValues, so the two lists line up only when neither string
    /// has empty pieces that were dropped.
    /// </summary>
    public List<decimal> new_amtValues
    {
        get
        {
            // An empty new_amt gives an empty list even when old_amt has entries, so compare the
            // counts before pairing the values by index.
            if (!string.IsNullOrEmpty(new_amt))
            {
                return [.. new_amt.Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(s => 
                {
                    if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                    return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                })];
            }
            return [];
        }
    }
    public decimal new_bf_bal { get; set; }
    public int new_salary { get; set; }
    public int new_hse_val { get; set; }
    public bool new_subs_flg { get; set; }
    public decimal new_subs_amt { get; set; }
    /// <summary>
    /// The ins_val pair comes after the new_ block rather than with the other pairs; match each one
    /// by name, not by position.
    /// </summary>
    public int old_ins_val { get; set; }
    public int new_ins_val { get; set; }
    /// <summary>
    /// Nothing in this class limits the text that action may hold.
    /// </summary>
    public string action { get; set; } = string.Empty;
    public int company { get; set; }

    /// <summary>
    /// Column constants include their double quotes and the table's hyphens.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// As const fields, these strings are built into calling code at compile time, so renaming
        /// one means rebuilding its callers.
        /// </summary>
        public const string old_scheme = "\"old-scheme\"";
        public const string old_acc = "\"old-acc\"";
        public const string old_s_or_r = "\"old-s-or-r\"";
        public const string old_ref = "\"old-ref\"";
        public const string old_p_date = "\"old-p-date\"";
        public const string old_p_price = "\"old-p-price\"";
        public const string old_capt_amt = "\"old-capt-amt\"";
        public const string old_periods = "\"old-periods\"";
        public const string old_int_rate = "\"old-int-rate\"";
        public const string old_curr_bal = "\"old-curr-bal\"";
        public const string old_rpay_amt = "\"old-rpay-amt\"";
        public const string old_int_curr = "\"old-int-curr\"";
        public const string old_int_arr = "\"old-int-arr\"";
        public const string old_rpay_arr = "\"old-rpay-arr\"";
        public const string old_amt = "\"old-amt\"";
        public const string old_bf_bal = "\"old-bf-bal\"";
        public const string old_salary = "\"old-salary\"";
        public const string old_hse_val = "\"old-hse-val\"";
        public const string old_subs_flg = "\"old-subs-flg\"";
        public const string old_subs_amt = "\"old-subs-amt\"";
        public const string aud_date = "\"aud-date\"";
        public const string aud_time = "\"aud-time\"";
        public const string new_scheme = "\"new-scheme\"";
        public const string new_acc = "\"new-acc\"";
        public const string new_s_or_r = "\"new-s-or-r\"";
        public const string new_ref = "\"new-ref\"";
        public const string new_p_date = "\"new-p-date\"";
        public const string new_p_price = "\"new-p-price\"";
        public const string new_capt_amt = "\"new-capt-amt\"";
        public const string new_periods = "\"new-periods\"";
        public const string new_int_rate = "\"new-int-rate\"";
        public const string new_curr_bal = "\"new-curr-bal\"";
        public const string new_rpay_amt = "\"new-rpay-amt\"";
        public const string new_int_curr = "\"new-int-curr\"";
        public const string new_int_arr = "\"new-int-arr\"";
        public const string new_rpay_arr = "\"new-rpay-arr\"";
        public const string new_amt = "\"new-amt\"";
        public const string new_bf_bal = "\"new-bf-bal\"";
        public const string new_salary = "\"new-salary\"";
        public const string new_hse_val = "\"new-hse-val\"";
        public const string new_subs_flg = "\"new-subs-flg\"";
        public const string new_subs_amt = "\"new-subs-amt\"";
        /// <summary>
        /// Columns lists action before the ins_val pair, which differs from the property order, so
        /// always look these constants up by name.
        /// </summary>
        public const string action = "\"action\"";
        public const string old_ins_val = "\"old-ins-val\"";
        public const string new_ins_val = "\"new-ins-val\"";
        /// <summary>
        /// This constant is the same quoted name as Mhhmf.Columns.company, so a query that reads
        /// both tables needs a table qualifier on this column.
        /// </summary>
        public const string company = "\"company\"";
    }
}
