using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Service for filtering statement generation based on business rules
/// </summary>
internal interface IStatementFilterService
{
    /// <summary>
    /// Runs after totals are known: the caller must supply the total balance and whether
    /// transactions exist, because this method does no data access of its own.
    /// </summary>
    bool IsEligibleForStatement(
        ConsumerInformation consumer,
        decimal totalBalance,
        bool hasTransactions,
        StatementFilter filter);
}
