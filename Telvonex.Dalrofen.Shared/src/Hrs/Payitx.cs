/*
 * Maps one row of the PUB.payitx table: the decimal bounds sal_from and sal_to, the amounts
 * tax_amt and tax_pcnt, and irp_year. No calculation over the rows is done here.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// IRP Tax table
/// </summary>
[TableMetadata("PUB.payitx", "hrs", Description = "IRP Tax table")]
internal class Payitx
{
    /// <summary>
    /// Nothing here checks that sal_from is not above sal_to.
    /// </summary>
    public decimal sal_from { get; set; }

    public decimal sal_to { get; set; }

    public decimal tax_amt { get; set; }

    public decimal tax_pcnt { get; set; }

    public int irp_year { get; set; }

    internal static class Columns
    {
        public const string sal_from = "\"sal-from\"";

        public const string sal_to = "\"sal-to\"";

        public const string tax_amt = "\"tax-amt\"";

        public const string tax_pcnt = "\"tax-pcnt\"";

        public const string irp_year = "\"irp-year\"";
    }
}
