using Telvonex.Dalrofen.Modules.Debtors.Services.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Service for filtering consumers for statement generation.
/// </summary>
public interface IStatementFilterService
{
    /// <summary>
    /// Determines if a consumer account is eligible for statement generation.
    /// </summary>
    /// <param name="consumer">The consumer to check.</param>
    /// <param name="totalBalance">The total outstanding balance for the account.</param>
    /// <param name="hasTransactions">Whether this account had transactions in the filter period.</param>
    /// <param name="filter">The filter criteria.</param>
    /// <returns>True if the account is eligible for statement generation.</returns>
    bool IsEligibleForStatement(
        ConsumerInformation consumer, 
        decimal totalBalance, 
        bool hasTransactions,
        StatementFilter filter);
}
