/*
 * Represents one row of PUB.payhseap in the hrs group: an employee code with two decimal amounts,
 * hap_amt_5 and hap_amt_12. In Columns, their column names keep the digits after the hyphen.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payhseap", "hrs", Description = "Housing Loan Applications")]
internal class Payhseap
{
    public int emp_code { get; set; }
    public decimal hap_amt_5 { get; set; }
    public decimal hap_amt_12 { get; set; }

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string hap_amt_5 = "\"hap-amt-5\"";
        public const string hap_amt_12 = "\"hap-amt-12\"";
    }

}
