/*
 * Carries one row of PUB.payhhrs in the hrs group. It pairs hours and amount with the period,
 * transaction date, pay frequency, employee, item, ref and account. Columns maps each property to
 * its quoted, hyphenated column identifier.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payhhrs", "hrs", Description = "Hours history table")]
internal class Payhhrs
{
    public int period { get; set; }
    /// <summary>
    /// tr_date is non-nullable, so an unset value reads as DateTime.MinValue.
    /// </summary>
    public DateTime tr_date { get; set; }
    public string pay_freq { get; set; } = string.Empty;
    public int emp_code { get; set; }
    public int item_code { get; set; }
    public string @ref { get; set; } = string.Empty;
    public decimal hrs { get; set; }
    public string gl_acc { get; set; } = string.Empty;
    public decimal amt { get; set; }

    internal static class Columns
    {
        public const string period = "\"period\"";
        public const string tr_date = "\"tr-date\"";
        public const string pay_freq = "\"pay-freq\"";
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string @ref = "\"ref\"";
        public const string hrs = "\"hrs\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string amt = "\"amt\"";
    }

}
