/*
 * Represents one row of PUB.payhcst in the hrs group as settable properties plus a nested Columns
 * class of quoted column identifiers. Its fields are those of Payhhrs (period, date, pay
 * frequency, employee, item, ref, account, amount and hours) plus the nproject, region and
 * ncosting strings.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payhcst", "hrs", Description = "history wages costing - direct allocation")]
internal class Payhcst
{
    public int period { get; set; }
    public DateTime tr_date { get; set; }
    public string pay_freq { get; set; } = string.Empty;
    public int emp_code { get; set; }
    public int item_code { get; set; }
    public string @ref { get; set; } = string.Empty;
    public string gl_acc { get; set; } = string.Empty;
    /// <summary>
    /// amt and hrs are both decimal, so fractional hours keep their exact value.
    /// </summary>
    public decimal amt { get; set; }
    public decimal hrs { get; set; }
    public string nproject { get; set; } = string.Empty;
    public string region { get; set; } = string.Empty;
    public string ncosting { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string period = "\"period\"";
        public const string tr_date = "\"tr-date\"";
        public const string pay_freq = "\"pay-freq\"";
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string @ref = "\"ref\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string amt = "\"amt\"";
        public const string hrs = "\"hrs\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
    }

}
