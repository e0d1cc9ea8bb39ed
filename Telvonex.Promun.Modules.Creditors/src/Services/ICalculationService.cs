namespace Telvonex.Dalrofen.Modules.Creditors.Services;

/// <summary>
/// Discount and batch total calculations.
/// </summary>
internal interface ICalculationService
{
    decimal CalculateDiscount(decimal amount, decimal discountPercentage);
    (decimal transactionsTotal, decimal difference) CalculateBatchTotals(decimal manualTotal, decimal[] transactionAmounts);
}
