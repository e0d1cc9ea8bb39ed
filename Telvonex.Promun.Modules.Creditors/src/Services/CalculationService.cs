/*
 * Pure arithmetic helpers for discounts and batch control totals, with no stored state or data
 * access.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Services;

/// <summary>
/// Calculation service implementation for Creditors.
/// Provides monetary and blocking calculations.
/// </summary>
internal class CalculationService : ICalculationService
{
    /// <inheritdoc />
    public decimal CalculateDiscount(decimal amount, decimal discountPercentage)
    {
        if (discountPercentage == 0)
            return 0;

        // Math.Round rounds half to even by default; 1234.50 at 2.5% is 30.8625, which gives
        // 30.86.
        return Math.Round(amount * discountPercentage / 100m, 2);
    }

    /// <inheritdoc />
    public (decimal transactionsTotal, decimal difference) CalculateBatchTotals(decimal manualTotal, decimal[] transactionAmounts)
    {
        var transactionsTotal = transactionAmounts.Sum();
        // An empty array sums to 0, so the difference then equals manualTotal.
        var difference = manualTotal - transactionsTotal;

        return (transactionsTotal, difference);
    }
}
