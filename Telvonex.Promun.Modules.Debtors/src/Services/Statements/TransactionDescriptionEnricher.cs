using Telvonex.Dalrofen.Shared.Entities;
using Telvonex.Dalrofen.Shared.Entities.Inc;

namespace Telvonex.Dalrofen.Modules.Debtors.Services.Statements;

/// <summary>
/// Enriches transaction descriptions based on DataType and balance type.
/// Appends the balance type description in parentheses, e.g. "Vending" becomes "Vending(VAT)".
/// </summary>
internal static class TransactionDescriptionEnricher
{
    /// <summary>
    /// Enriches a transaction description based on DataType and service type.
    /// </summary>
    /// <param name="baseDescription">Base transaction text (e.g., "Vending")</param>
    /// <param name="tarif">Metered service type (0 always enriches)</param>
    /// <param name="dt">Transaction DataType from MUNATT</param>
    /// <param name="bmfType">Balance type from MUNATT</param>
    /// <param name="receiptDataType">DataType that is always enriched</param>
    /// <param name="balanceTypeDescriptions">Pre-loaded balance type descriptions lookup</param>
    /// <returns>Enriched description (e.g., "Vending(VAT)")</returns>
    public static string Enrich(
        string baseDescription,
        int tarif,
        int dt,
        int bmfType,
        int receiptDataType,
        IReadOnlyDictionary<int, string> balanceTypeDescriptions)
    {
        // Only enrich when the DataType matches or the tariff is zero
        if (dt != receiptDataType && tarif != 0)
        {
            // Enrichment happens when dt equals receiptDataType or tarif is 0; e.g. tarif 3 with a
            // non-receipt dt keeps the text unchanged.
            return baseDescription;
        }

        // Look up the balance type description
        if (!balanceTypeDescriptions.TryGetValue(bmfType, out var typeDescription) || string.IsNullOrEmpty(typeDescription))
        {
            // A missing or empty balance type description leaves the base text as is, so no empty
            // "()" is appended.
            return baseDescription;
        }

        // Append the balance type description in parentheses
        return $"{baseDescription}({typeDescription.Trim()})";
    }
}
