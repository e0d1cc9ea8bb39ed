/*
 * Carries one PUB.paywrksb row, a text minor value with two decimal totals (major_tot and
 * grand_total), plus their quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.paywrksb", "hrs", Description = "Work File for Salary Budget Print")]
internal class Paywrksb
{
    public string minor { get; set; } = string.Empty;

    public decimal major_tot { get; set; }
    
    public decimal grand_total { get; set; }

    internal static class Columns
    {
        public const string minor = "\"minor\"";
        public const string major_tot = "\"major-tot\"";
        public const string grand_total = "\"grand-total\"";
    }
}
