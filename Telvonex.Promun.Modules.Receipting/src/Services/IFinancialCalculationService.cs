/*
 * Synchronous calculations on receipt amounts: VAT on an amount, splitting a prepaid allocation
 * into recovery and arrears parts, change due, cash rounding and allocation totals.
 */
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

namespace Telvonex.Dalrofen.Modules.Receipting.Services;

internal interface IFinancialCalculationService
{
    decimal CalculateVAT(decimal amount, decimal vatPercent);
    (ConsumerAllocation RecoveryAllocation, ConsumerAllocation ArrearsAllocation) SplitPrepaidPayment(
        ConsumerAllocation prepaidAllocation,
        decimal recoveryPercent,
        string arrearsIncomeCode);
    decimal CalculateChange(decimal totalAmountDue, decimal amountTendered);
    List<Allocation> ApplyCashRounding(List<Allocation> allocations, bool enableRounding);
    decimal CalculateTotalAmount(List<Allocation> allocations);
}
