/*
 * Maps one row of PUB.payhse in the hrs group. It holds balance, instalment, subsidy and original
 * amount as decimals, together with an employee code, item code, description, date, ref and bank
 * code. The nested Columns class gives the quoted, hyphenated column identifier for each property.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payhse", "hrs", Description = "House Loan File")]
internal class Payhse
{
    /// <summary>
    /// balance, instal, subsidy and orig_amt are independent columns; the class computes none of
    /// them from the others.
    /// </summary>
    public decimal balance { get; set; }
    public string descrip { get; set; } = string.Empty;
    public int emp_code { get; set; }
    public decimal instal { get; set; }
    public int item_code { get; set; }
    public DateTime ln_date { get; set; }
    public decimal subsidy { get; set; }
    public decimal orig_amt { get; set; }
    public string @ref { get; set; } = string.Empty;
    public int bank_code { get; set; }

    internal static class Columns
    {
        public const string balance = "\"balance\"";
        public const string descrip = "\"descrip\"";
        public const string emp_code = "\"emp-code\"";
        public const string instal = "\"instal\"";
        public const string item_code = "\"item-code\"";
        public const string ln_date = "\"ln-date\"";
        public const string subsidy = "\"subsidy\"";
        public const string orig_amt = "\"orig-amt\"";
        public const string @ref = "\"ref\"";
        public const string bank_code = "\"bank-code\"";
    }

}
