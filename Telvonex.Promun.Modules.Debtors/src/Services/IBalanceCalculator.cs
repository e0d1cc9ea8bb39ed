/*
 * Declares the internal contract that turns an account's balance records and its statement
 * transaction lines into one balance summary.
 */
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Service for calculating balance summaries
/// </summary>
internal interface IBalanceCalculator
{
    BalanceSummary CalculateBalanceSummary(
        List<BalanceRecord> balanceRecords,
        List<TransactionLine> transactions);
}
