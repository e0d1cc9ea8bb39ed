/*
 * Maps PUB.paytax rows: the decimals sal_from, sal_to, tax_amt and tax_pcnt plus an int type, all
 * defaulting to 0. The class only holds these values; it neither checks the range between sal_from
 * and sal_to nor computes anything.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Payroll Tax Tables
/// </summary>
[TableMetadata("PUB.paytax", schema: "hrs", Description = "Payroll Tax Tables")]
internal class Paytax
{
    public decimal sal_from { get; set; } = 0;

    public decimal sal_to { get; set; } = 0;

    public decimal tax_amt { get; set; } = 0;

    public decimal tax_pcnt { get; set; } = 0;

    public int type { get; set; } = 0;

    internal static class Columns
    {
        public const string sal_from = "\"sal-from\"";
        public const string sal_to = "\"sal-to\"";
        public const string tax_amt = "\"tax-amt\"";
        public const string tax_pcnt = "\"tax-pcnt\"";
        public const string type = "\"type\"";
    }
}
