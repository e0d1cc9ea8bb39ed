/*
 * Represents one row of the PUB.mhescul table, with the nested Columns class listing each column
 * as a quoted SQL identifier under the same name as its property.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>Housing Escalation File. (Esculation Master)</summary>
[TableMetadata("PUB.mhescul", "inc", Description = "Housing Escalation File. (Esculation Master)")]
internal class Mhescul
{
    public int company { get; set; }
    public decimal acc { get; set; }
    public int scheme { get; set; }
    public int pay_no { get; set; }
    /// <summary>
    /// esc_date defaults to DateTime.MinValue, so a row built without a date carries that value
    /// rather than null.
    /// </summary>
    public DateTime esc_date { get; set; } = DateTime.MinValue;
    public string esc_type { get; set; } = string.Empty;
    public decimal esc_amt { get; set; }
    public bool esc_implement { get; set; }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string acc = "\"acc\"";
        public const string scheme = "\"scheme\"";
        public const string pay_no = "\"pay-no\"";
        public const string esc_date = "\"esc-date\"";
        public const string esc_type = "\"esc-type\"";
        public const string esc_amt = "\"esc-amt\"";
        public const string esc_implement = "\"esc-implement\"";
    }
}
