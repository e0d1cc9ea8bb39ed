/*
 * Carries one row of PUB.payhrs in the hrs group: pay frequency, employee, item, ref and account,
 * with decimal hours and amount. It has the same columns as Payhhrs except period and tr_date.
 * Columns gives each quoted identifier.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payhrs", "hrs", Description = "wages costing - hours for pro-rating of costing amtsw")]
internal class Payhrs
{
    public string pay_freq { get; set; } = string.Empty;
    public int emp_code { get; set; }
    public int item_code { get; set; }
    public string @ref { get; set; } = string.Empty;
    public string gl_acc { get; set; } = string.Empty;
    public decimal hrs { get; set; }
    public decimal amt { get; set; }

    internal static class Columns
    {
        public const string pay_freq = "\"pay-freq\"";
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string @ref = "\"ref\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string hrs = "\"hrs\"";
        public const string amt = "\"amt\"";
    }

}
