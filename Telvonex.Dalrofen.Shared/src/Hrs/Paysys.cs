/*
 * Maps PUB.paysys rows: the strings po_sys, sys_desc, pay_freq and gl_prefix, the ints
 * last_emp_code, cur_pd, no_pds and ye_pd, and a cur_date. Defaults are empty strings, zero and
 * DateTime.MinValue. The class only stores these values and sets no bounds between cur_pd, ye_pd
 * and no_pds.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Type of payroll system
/// </summary>
[TableMetadata("PUB.paysys", schema: "hrs", Description = "Type of payroll system")]
internal class Paysys
{
    public string po_sys { get; set; } = string.Empty;

    public string sys_desc { get; set; } = string.Empty;

    public string pay_freq { get; set; } = string.Empty;

    public string gl_prefix { get; set; } = string.Empty;

    public int last_emp_code { get; set; } = 0;

    public int cur_pd { get; set; } = 0;

    public DateTime cur_date { get; set; } = DateTime.MinValue;

    public int no_pds { get; set; } = 0;

    public int ye_pd { get; set; } = 0;

    /// <summary>
    /// Each constant includes its double quotes, because a hyphenated name such as last-emp-code is
    /// valid in SQL only as a quoted identifier.
    /// </summary>
    internal static class Columns
    {
        public const string po_sys = "\"po-sys\"";
        public const string sys_desc = "\"sys-desc\"";
        public const string pay_freq = "\"pay-freq\"";
        public const string gl_prefix = "\"gl-prefix\"";
        public const string last_emp_code = "\"last-emp-code\"";
        public const string cur_pd = "\"cur-pd\"";
        public const string cur_date = "\"cur-date\"";
        public const string no_pds = "\"no-pds\"";
        public const string ye_pd = "\"ye-pd\"";
    }
}
