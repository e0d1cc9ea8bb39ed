/*
 * Holds one clinic tariff row: a salary range given by a from amount and a to amount, and the
 * tariff for that range. All three are decimals, so amounts in cents are kept exactly.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Council Clinic Tariffs
/// </summary>
[TableMetadata("PUB.payclin", "hrs", Description = "Council Clinic Tariffs")]
internal class Payclin
{
    public decimal clin_sal_from { get; set; }
    public decimal clin_sal_to { get; set; }
    public decimal clin_tariff { get; set; }

    internal static class Columns
    {
        public const string clin_sal_from = "\"clin-sal-from\"";
        public const string clin_sal_to = "\"clin-sal-to\"";
        public const string clin_tariff = "\"clin-tariff\"";
    }
}
