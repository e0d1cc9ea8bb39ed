namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Extensions;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using System.Linq;

/// <summary>
/// Business logic extensions for Receipt calculations and transformations.
/// </summary>
public static class ReceiptCalculationExtensions
{
    /// <summary>
    /// Calculates the change amount for cash transactions.
    /// </summary>
    /// <param name="receipt">The receipt to calculate change for.</param>
    /// <param name="tenderedAmount">Amount tendered by customer in the transaction currency.</param>
    /// <returns>Change amount due to buyer in transaction currency.</returns>
    /// <remarks>
    /// - For cash payments: max(0, tenderedAmount - grandTotal)
    /// - For non-cash payments: always 0
    /// - tenderedAmount is typically MTotal.Cash or MTotal.Amount (transaction currency)
    /// </remarks>
    public static decimal GetChangeAmount(this Receipt receipt, decimal tenderedAmount)
    {
        // Non-cash tenders never produce change, whatever amount is passed in.
        if (receipt.PaymentType != PaymentType.Cash)
            return 0m;

        // Change = tendered amount - amount due in transaction currency
        // Amount paid back to customer = max(0, change)
        return Math.Max(0m, tenderedAmount - receipt.GrandTotal);
    }

    /// <summary>
    /// Gets all prepaid service tokens issued for this receipt.
    /// </summary>
    public static IEnumerable<PrepaidToken> GetPrepaidTokens(this Receipt receipt)
    {
        // ToList materialises the tokens now, so later changes to Lines do not alter the returned
        // sequence.
        return receipt.Lines
            .Where(l => l.PrepaidToken is not null)
            .Select(l => l.PrepaidToken!)
            .ToList();
    }

    /// <summary>
    /// Gets receipt lines filtered by income type.
    /// </summary>
    public static IEnumerable<ReceiptLine> GetLinesByIncomeType(
        this Receipt receipt,
        IncomeType incomeType)
    {
        // Materialised for the same reason; an income type with no lines gives an empty list, not
        // null.
        return receipt.Lines
            .Where(l => l.IncomeType == incomeType)
            .ToList();
    }

    /// <summary>
    /// Gets total amount for lines of a specific income type.
    /// </summary>
    public static decimal GetTotalAmountByIncomeType(
        this Receipt receipt,
        IncomeType incomeType)
    {
        // Sums TotalAmount, not CurrencyAmount; an income type with no lines totals 0.
        return receipt.GetLinesByIncomeType(incomeType).Sum(l => l.TotalAmount);
    }

    /// <summary>
    /// Generates a unique receipt reference number combining machine, date, and receipt number.
    /// </summary>
    public static string GetReceiptReference(this Receipt receipt)
    {
        // Machine 7, 15 March 2024, receipt 42 gives RCT00720240315 00000042 without the space, 22
        // characters. Values wider than D3 or D8 lengthen the string, and GetByReferenceAsync then
        // rejects it.
        return $"RCT{receipt.MachineNumber:D3}{receipt.ReceiptDate:yyyyMMdd}{receipt.ReceiptNumber:D8}";
    }
}
