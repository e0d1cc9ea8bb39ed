/*
 * Maps one row of the PUB.mhhmf table onto typed properties, with a nested Columns class giving
 * each column's quoted SQL name. Three columns, amt, age_int and age_bal, are stored as
 * semicolon-separated text. For each one, a read-only companion property parses that text into a
 * list of decimals on every read. The text property is the only stored value, so changing a
 * returned list does not change the row, while setting the text changes what the next read
 * returns.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Loan Masterfile. (Housing Master File)
/// </summary>
[TableMetadata("PUB.mhhmf", "inc", Description = "Loan Masterfile. (Housing Master File)")]
internal class Mhhmf
{
    public int scheme { get; set; }
    public decimal acc { get; set; }
    public string s_or_r { get; set; } = string.Empty;
    public int ins_value { get; set; }
    public string @ref { get; set; } = string.Empty;
    /// <summary>
    /// Every DateTime property here starts at DateTime.MinValue, the value an unset date holds,
    /// since none of them is nullable.
    /// </summary>
    public DateTime pur_date { get; set; } = DateTime.MinValue;
    public decimal pur_price { get; set; }
    public decimal capt_amt { get; set; }
    public int periods { get; set; }
    public decimal int_rate { get; set; }
    public decimal curr_bal { get; set; }
    public decimal repay_amt { get; set; }
    public decimal int_curr { get; set; }
    public decimal int_arr { get; set; }
    public decimal repay_arr { get; set; }
    public decimal bf_bal { get; set; }
    /// <summary>
    /// Raw text for the amt column, with entries joined by semicolons; amtValues gives the same
    /// entries as numbers.
    /// </summary>
    public string amt { get; set; } = string.Empty;
    /// <summary>
    /// The list is built anew on each get, so repeated reads parse the text again and return
    /// separate lists.
    /// </summary>
    public List<decimal> amtValues
    {
        get
        {
            if (!string.IsNullOrEmpty(amt))
            {
                // RemoveEmptyEntries drops the gap between adjacent semicolons, so later entries
                // move up. For example, "12.5;;?;abc;3" splits into "12.5", "?", "abc" and "3" and
                // yields 12.5, 0, 0, 3: four values, not five.
                return [.. amt.Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(s => 
                {
                    // An entry made only of spaces survives the split and becomes 0, as does a
                    // lone "?", so such entries still hold a position in the list.
                    if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                    // TryParse follows the invariant culture, so the decimal separator in the stored
                    // text is a dot.
                    return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                })];
            }
            // Null or empty text gives a new empty list, never null.
            return [];
        }
    }
    /// <summary>
    /// Unlike the decimal amounts above, salary and house_value are int and hold whole numbers
    /// only.
    /// </summary>
    public int salary { get; set; }
    public int house_value { get; set; }
    public decimal subs_amt { get; set; }
    public bool subs_flag { get; set; }
    public int sal_next_yr { get; set; }
    public int last_htdh { get; set; }
    public int pay_no { get; set; }
    public int company { get; set; }
    public bool prime_link { get; set; }
    public decimal prime_diff { get; set; }
    public DateTime first_repay_date { get; set; } = DateTime.MinValue;
    public int cost_type { get; set; }
    public int cost_code { get; set; }
    public decimal vat_amt { get; set; }
    public decimal vat_bal { get; set; }
    public decimal approved { get; set; }
    public decimal advanced { get; set; }
    public decimal entry_bpr { get; set; }
    public decimal agree_int { get; set; }
    public int init_term { get; set; }
    public DateTime start_date { get; set; } = DateTime.MinValue;
    public DateTime exp_date { get; set; } = DateTime.MinValue;
    public decimal vat_tot { get; set; }
    public int property { get; set; }
    public string stat { get; set; } = string.Empty;
    public decimal facility { get; set; }
    public decimal contract_value { get; set; }
    public DateTime last_int_date { get; set; } = DateTime.MinValue;
    public string loan_desc { get; set; } = string.Empty;
    public string proj_desc { get; set; } = string.Empty;
    public int active { get; set; }
    public int contract_term { get; set; }
    public decimal fac_start_perc { get; set; }
    public decimal fac_end_perc { get; set; }
    public string age_int { get; set; } = string.Empty;
    /// <summary>
    /// Parses age_int exactly as amtValues parses amt, so the same rules apply to "?", blank,
    /// unparsable and dropped empty entries.
    /// </summary>
    public List<decimal> age_intValues
    {
        get
        {
            if (!string.IsNullOrEmpty(age_int))
            {
                return [.. age_int.Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(s => 
                {
                    if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                    // NumberStyles.Number lets an entry have a leading or trailing sign,
                    // surrounding spaces and comma group separators, so " -1,250.75" reads as
                    // -1250.75. Exponent forms such as "1e3", and values outside the decimal
                    // range, fail to parse and become 0.
                    return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                })];
            }
            return [];
        }
    }
    public string age_bal { get; set; } = string.Empty;
    /// <summary>
    /// Each list is parsed on its own, so age_intValues and age_balValues line up position by
    /// position only when both texts have the same number of non-empty entries.
    /// </summary>
    public List<decimal> age_balValues
    {
        get
        {
            if (!string.IsNullOrEmpty(age_bal))
            {
                return [.. age_bal.Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(s => 
                {
                    if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                    return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                })];
            }
            return [];
        }
    }

    /// <summary>
    /// The constants are quoted because names like s-or-r contain hyphens. amt, age-int and age-bal
    /// name the raw text columns; the parsed lists have no column of their own.
    /// </summary>
    internal static class Columns
    {
        public const string scheme = "\"scheme\"";
        public const string acc = "\"acc\"";
        public const string s_or_r = "\"s-or-r\"";
        public const string ins_value = "\"ins-value\"";
        public const string @ref = "\"ref\"";
        public const string pur_date = "\"pur-date\"";
        public const string pur_price = "\"pur-price\"";
        public const string capt_amt = "\"capt-amt\"";
        public const string periods = "\"periods\"";
        public const string int_rate = "\"int-rate\"";
        public const string curr_bal = "\"curr-bal\"";
        public const string repay_amt = "\"repay-amt\"";
        public const string int_curr = "\"int-curr\"";
        public const string int_arr = "\"int-arr\"";
        public const string repay_arr = "\"repay-arr\"";
        public const string bf_bal = "\"bf-bal\"";
        public const string amt = "\"amt\"";
        public const string salary = "\"salary\"";
        public const string house_value = "\"house-value\"";
        public const string subs_amt = "\"subs-amt\"";
        public const string subs_flag = "\"subs-flag\"";
        public const string sal_next_yr = "\"sal-next-yr\"";
        public const string last_htdh = "\"last-htdh\"";
        public const string pay_no = "\"pay-no\"";
        public const string company = "\"company\"";
        public const string prime_link = "\"prime-link\"";
        public const string prime_diff = "\"prime-diff\"";
        public const string first_repay_date = "\"first-repay-date\"";
        public const string cost_type = "\"cost-type\"";
        public const string cost_code = "\"cost-code\"";
        public const string vat_amt = "\"vat-amt\"";
        public const string vat_bal = "\"vat-bal\"";
        public const string approved = "\"approved\"";
        public const string advanced = "\"advanced\"";
        public const string entry_bpr = "\"entry-bpr\"";
        public const string agree_int = "\"agree-int\"";
        public const string init_term = "\"init-term\"";
        public const string start_date = "\"start-date\"";
        public const string exp_date = "\"exp-date\"";
        public const string vat_tot = "\"vat-tot\"";
        public const string property = "\"property\"";
        public const string stat = "\"stat\"";
        public const string facility = "\"facility\"";
        public const string contract_value = "\"contract-value\"";
        public const string last_int_date = "\"last-int-date\"";
        public const string loan_desc = "\"loan-desc\"";
        public const string proj_desc = "\"proj-desc\"";
        public const string active = "\"active\"";
        public const string contract_term = "\"contract-term\"";
        public const string fac_start_perc = "\"fac-start-perc\"";
        public const string fac_end_perc = "\"fac-end-perc\"";
        public const string age_int = "\"age-int\"";
        public const string age_bal = "\"age-bal\"";
    }
}
