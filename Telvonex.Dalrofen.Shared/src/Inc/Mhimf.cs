/*
 * Maps one row of the PUB.mhimf table, with the Columns class naming its columns as quoted SQL
 * identifiers. The from_val, to_val and perc columns are stored as semicolon-separated text. Each
 * has a read-only companion that parses its text into a new list of decimals on every read,
 * turning "?", blank and unparsable entries into 0.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>Insurance Master File</summary>
[TableMetadata("PUB.mhimf", "inc", Description = "Insurance Master File")]
internal class Mhimf
{
    public int code { get; set; }
    public string descr { get; set; } = string.Empty;
    public string from_val { get; set; } = string.Empty;
    /// <summary>
    /// Each list is parsed on its own, and empty entries are dropped, so "1;;2" gives two values.
    /// The lists from from_val, to_val and perc match position by position only when their texts
    /// have the same shape.
    /// </summary>
    public List<decimal> from_valValues
    {
        get
        {
            if (!string.IsNullOrEmpty(from_val))
            {
                return [.. from_val.Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(s => 
                {
                    if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                    return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                })];
            }
            // Null or empty text gives a new empty list, never null.
            return [];
        }
    }
    public string to_val { get; set; } = string.Empty;
    public List<decimal> to_valValues
    {
        get
        {
            if (!string.IsNullOrEmpty(to_val))
            {
                return [.. to_val.Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(s => 
                {
                    if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                    return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                })];
            }
            return [];
        }
    }
    public string perc { get; set; } = string.Empty;
    public List<decimal> percValues
    {
        get
        {
            if (!string.IsNullOrEmpty(perc))
            {
                return [.. perc.Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(s => 
                {
                    if (string.IsNullOrWhiteSpace(s) || s == "?") return 0m;
                    return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                })];
            }
            return [];
        }
    }
    public string type { get; set; } = string.Empty;
    public string calc { get; set; } = string.Empty;
    public bool b_or_h { get; set; }
    public string loan_type { get; set; } = string.Empty;

    /// <summary>
    /// Only the raw text columns from-val, to-val and perc are named here; the parsed lists have no
    /// column entry.
    /// </summary>
    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string descr = "\"descr\"";
        public const string from_val = "\"from-val\"";
        public const string to_val = "\"to-val\"";
        public const string perc = "\"perc\"";
        public const string type = "\"type\"";
        public const string calc = "\"calc\"";
        public const string b_or_h = "\"b-or-h\"";
        public const string loan_type = "\"loan-type\"";
    }
}
